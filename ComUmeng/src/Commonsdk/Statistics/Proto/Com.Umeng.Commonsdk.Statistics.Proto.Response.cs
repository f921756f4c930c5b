/*
 * Exposes a Java Response object to managed code by forwarding each property and method through
 * JNI to the Java class named in class_ref. Each call first resolves a JNI field or method ID,
 * caches it in a static IntPtr that starts at zero, and then invokes it on Handle, the Java
 * reference held by the base Java.Lang.Object. Calls on a managed subclass go non-virtually to
 * this class's Java implementation, chosen by comparing GetType() with ThresholdType. Going the
 * other way, each virtual member has a static n_ callback, wrapped in a delegate by its
 * Get...Handler method, so Java can reach a managed override; the handler's name is carried in the
 * member's Register attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Proto {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']"
	[global::Android.Runtime.Register ("com/umeng/commonsdk/statistics/proto/Response", DoNotGenerateAcw=true)]
	public class Response : global::Java.Lang.Object, global::Java.IO.ISerializable, global::Java.Lang.ICloneable {

		/// <summary>
		/// Cached JNI ID of the static metaDataMap field. Zero means it has not been looked up yet,
		/// and the first MetaDataMap read fills it in.
		/// </summary>
		static IntPtr metaDataMap_jfieldId;

		[Register ("metaDataMap")]
		public static global::System.Collections.IDictionary MetaDataMap {
			// Reads the static Java field on every access, because only the field ID is cached.
			// The returned dictionary therefore reflects whatever the Java field holds at that
			// moment.
			get {
				if (metaDataMap_jfieldId == IntPtr.Zero)
					metaDataMap_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "metaDataMap", "Ljava/util/Map;");
				// Static fields are read against the class reference rather than an instance
				// Handle, so no Response instance is needed.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, metaDataMap_jfieldId);
				// TransferLocalRef passes the local reference from GetStaticObjectField to the
				// wrapper, so this getter does not release it itself.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (__ret, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for the instance field resp_code, shared by the getter and the setter of
		/// RespCode. Whichever of them runs first does the lookup.
		/// </summary>
		static IntPtr resp_code_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/field[@name='resp_code']"
		[Register ("resp_code")]
		public int RespCode {
			// Reads the Java field directly with JNI signature I, a 32-bit int, and does not go
			// through getResp_code. Resp_code further down calls the Java getter instead.
			get {
				if (resp_code_jfieldId == IntPtr.Zero)
					resp_code_jfieldId = JNIEnv.GetFieldID (class_ref, "resp_code", "I");
				return JNIEnv.GetIntField (Handle, resp_code_jfieldId);
			}
			set {
				if (resp_code_jfieldId == IntPtr.Zero)
					resp_code_jfieldId = JNIEnv.GetFieldID (class_ref, "resp_code", "I");
				try {
					// Writes the value straight into the Java object's field. No Java setter such
					// as setResp_code or setResp_codeIsSet runs as part of this write.
					JNIEnv.SetField (Handle, resp_code_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the class reference that JNIEnv.FindClass stores on the first lookup. Later reads
		/// of class_ref reuse it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/commonsdk/statistics/proto/Response", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this binding and managed
		/// subclasses. Each member compares GetType() with ThresholdType to choose virtual or
		/// non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Response); }
		}
		
		/// <summary>
		/// Used to wrap a Java object that already exists. The transfer argument says whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is filled in the first time a plain
		/// Response is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/constructor[@name='Response' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Response () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given IntPtr.Zero, so Handle is normally still zero here. A
			// non-zero Handle means a Java peer is already bound to this wrapper, and returning
			// early avoids creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, StartCreateInstance receives the subclass type, so the
				// Java object created is that subclass's own Java peer class rather than a plain
				// Response. The signature string selects the matching Java constructor.
				if (GetType () != typeof (Response)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Creation happens in two steps. StartCreateInstance allocates the Java object
					// and SetHandle binds it to this wrapper. Only then does FinishCreateInstance
					// run the constructor, so calls back into managed code during Java
					// construction can already find this object.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// A plain Response takes the path with the cached constructor ID, which avoids
				// resolving the constructor by signature on every construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the Java constructor that takes another Response as its argument.
		/// </summary>
		static IntPtr id_ctor_Lcom_umeng_commonsdk_statistics_proto_Response_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/constructor[@name='Response' and count(parameter)=1 and parameter[1][@type='com.umeng.commonsdk.statistics.proto.Response']]"
		[Register (".ctor", "(Lcom/umeng/commonsdk/statistics/proto/Response;)V", "")]
		public unsafe Response (global::Com.Umeng.Commonsdk.Statistics.Proto.Response p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The single argument is packed into a JValue array allocated on the stack, which
				// lives only for this call; that is why the constructor is marked unsafe. new
				// JValue(p0) carries p0's Java handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same subclass check as in the no-argument constructor. The argument array is
				// passed to both creation steps so the chosen Java constructor receives p0.
				if (GetType () != typeof (Response)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/umeng/commonsdk/statistics/proto/Response;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/umeng/commonsdk/statistics/proto/Response;)V", __args);
					return;
				}

				if (id_ctor_Lcom_umeng_commonsdk_statistics_proto_Response_ == IntPtr.Zero)
					id_ctor_Lcom_umeng_commonsdk_statistics_proto_Response_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/umeng/commonsdk/statistics/proto/Response;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_umeng_commonsdk_statistics_proto_Response_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_umeng_commonsdk_statistics_proto_Response_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the constructor taking a Java int (signature I), which a C# int maps to
		/// directly.
		/// </summary>
		static IntPtr id_ctor_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/constructor[@name='Response' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe Response (int p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () != typeof (Response)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(I)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(I)V", __args);
					return;
				}

				if (id_ctor_I == IntPtr.Zero)
					id_ctor_I = JNIEnv.GetMethodID (class_ref, "<init>", "(I)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_I, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// Connector delegate for isSetImprint, created on the first request and reused after that.
		/// Holding it in a static field keeps the delegate alive for as long as Java may call it.
		/// </summary>
		static Delegate cb_isSetImprint;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the third argument of the Register attribute on IsSetImprint
		/// rather than by a direct call, which is why warning 0169 is suppressed around it.
		/// </summary>
		static Delegate GetIsSetImprintHandler ()
		{
			if (cb_isSetImprint == null)
				cb_isSetImprint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSetImprint);
			return cb_isSetImprint;
		}

		static bool n_IsSetImprint (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the JNI call frame, so the
			// wrapper must neither take it over nor release it. The lookup returns the managed
			// object for that Java instance, so a managed override of IsSetImprint is what runs.
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSetImprint;
		}
#pragma warning restore 0169

		/// <summary>
		/// This cached ID serves only the virtual call path. The non-virtual branch looks up its ID
		/// from ThresholdClass on every call.
		/// </summary>
		static IntPtr id_isSetImprint;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='isSetImprint' and count(parameter)=0]"
		public virtual bool IsSetImprint {
			[Register ("isSetImprint", "()Z", "GetIsSetImprintHandler")]
			get {
				if (id_isSetImprint == IntPtr.Zero)
					id_isSetImprint = JNIEnv.GetMethodID (class_ref, "isSetImprint", "()Z");
				try {
					// When the object is exactly a Response, a normal virtual Java call is made.
					// For a managed subclass, a virtual call would land in the subclass's Java
					// peer, come back through n_IsSetImprint into the managed override, and loop
					// if that override calls base. Calling Response's implementation non-virtually
					// breaks that cycle.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isSetImprint);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSetImprint", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// isSetMsg follows the same pattern as isSetImprint: a delegate created on first use, a
		/// callback that finds the managed object, and a property that dispatches by type.
		/// </summary>
		static Delegate cb_isSetMsg;
#pragma warning disable 0169
		static Delegate GetIsSetMsgHandler ()
		{
			if (cb_isSetMsg == null)
				cb_isSetMsg = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSetMsg);
			return cb_isSetMsg;
		}

		static bool n_IsSetMsg (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSetMsg;
		}
#pragma warning restore 0169

		static IntPtr id_isSetMsg;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='isSetMsg' and count(parameter)=0]"
		public virtual bool IsSetMsg {
			[Register ("isSetMsg", "()Z", "GetIsSetMsgHandler")]
			get {
				if (id_isSetMsg == IntPtr.Zero)
					id_isSetMsg = JNIEnv.GetMethodID (class_ref, "isSetMsg", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isSetMsg);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSetMsg", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Handler and callback for isSetResp_code. The Java boolean result comes back as a C# bool
		/// through the Func&lt;IntPtr, IntPtr, bool&gt; delegate type.
		/// </summary>
		static Delegate cb_isSetResp_code;
#pragma warning disable 0169
		static Delegate GetIsSetResp_codeHandler ()
		{
			if (cb_isSetResp_code == null)
				cb_isSetResp_code = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSetResp_code);
			return cb_isSetResp_code;
		}

		static bool n_IsSetResp_code (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSetResp_code;
		}
#pragma warning restore 0169

		static IntPtr id_isSetResp_code;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='isSetResp_code' and count(parameter)=0]"
		public virtual bool IsSetResp_code {
			[Register ("isSetResp_code", "()Z", "GetIsSetResp_codeHandler")]
			get {
				if (id_isSetResp_code == IntPtr.Zero)
					id_isSetResp_code = JNIEnv.GetMethodID (class_ref, "isSetResp_code", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isSetResp_code);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSetResp_code", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_getMsg;
#pragma warning disable 0169
		static Delegate GetGetMsgHandler ()
		{
			if (cb_getMsg == null)
				cb_getMsg = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMsg);
			return cb_getMsg;
		}

		static IntPtr n_GetMsg (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString creates a new local Java string from the managed Msg value and
			// hands it back to the Java caller as the method's result.
			return JNIEnv.NewString (__this.Msg);
		}
#pragma warning restore 0169

		static IntPtr id_getMsg;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='getMsg' and count(parameter)=0]"
		public virtual unsafe string Msg {
			[Register ("getMsg", "()Ljava/lang/String;", "GetGetMsgHandler")]
			get {
				if (id_getMsg == IntPtr.Zero)
					id_getMsg = JNIEnv.GetMethodID (class_ref, "getMsg", "()Ljava/lang/String;");
				try {

					// The local reference returned by getMsg is converted to a managed string and
					// released through TransferLocalRef, so no Java reference outlives the getter.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getMsg), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMsg", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Resp_code calls the Java getter getResp_code, whereas RespCode above reads the field
		/// directly. A Java or managed override of the getter is seen only through this path.
		/// </summary>
		static Delegate cb_getResp_code;
#pragma warning disable 0169
		static Delegate GetGetResp_codeHandler ()
		{
			if (cb_getResp_code == null)
				cb_getResp_code = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetResp_code);
			return cb_getResp_code;
		}

		static int n_GetResp_code (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Resp_code;
		}
#pragma warning restore 0169

		static IntPtr id_getResp_code;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='getResp_code' and count(parameter)=0]"
		public virtual int Resp_code {
			// An int result needs no conversion, because CallIntMethod returns it unchanged.
			[Register ("getResp_code", "()I", "GetGetResp_codeHandler")]
			get {
				if (id_getResp_code == IntPtr.Zero)
					id_getResp_code = JNIEnv.GetMethodID (class_ref, "getResp_code", "()I");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getResp_code);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResp_code", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Java passes nothing to clear besides the environment and the receiver, which matches the
		/// Action&lt;IntPtr, IntPtr&gt; delegate type.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		static IntPtr id_clear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			try {
				// Void methods use the same type test as the getters. Only the Call...Method
				// variant differs, and no value is returned.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clear);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
			} finally {
			}
		}

		static Delegate cb_deepCopy;
#pragma warning disable 0169
		static Delegate GetDeepCopyHandler ()
		{
			if (cb_deepCopy == null)
				cb_deepCopy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DeepCopy);
			return cb_deepCopy;
		}

		static IntPtr n_DeepCopy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed result of DeepCopy into a new local reference for
			// Java to receive. That result may be a managed subclass instance if DeepCopy is
			// overridden.
			return JNIEnv.ToLocalJniHandle (__this.DeepCopy ());
		}
#pragma warning restore 0169

		static IntPtr id_deepCopy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='deepCopy' and count(parameter)=0]"
		[Register ("deepCopy", "()Lcom/umeng/commonsdk/statistics/proto/Response;", "GetDeepCopyHandler")]
		public virtual unsafe global::Com.Umeng.Commonsdk.Statistics.Proto.Response DeepCopy ()
		{
			if (id_deepCopy == IntPtr.Zero)
				id_deepCopy = JNIEnv.GetMethodID (class_ref, "deepCopy", "()Lcom/umeng/commonsdk/statistics/proto/Response;");
			try {

				// The returned Java object is wrapped through GetObject, and TransferLocalRef lets
				// the wrapper take over the local reference from the call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (JNIEnv.CallObjectMethod  (Handle, id_deepCopy), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "deepCopy", "()Lcom/umeng/commonsdk/statistics/proto/Response;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_setImprintIsSet_Z;
#pragma warning disable 0169
		static Delegate GetSetImprintIsSet_ZHandler ()
		{
			if (cb_setImprintIsSet_Z == null)
				cb_setImprintIsSet_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetImprintIsSet_Z);
			return cb_setImprintIsSet_Z;
		}

		/// <summary>
		/// Java passes the flag as a JNI boolean, and the delegate type converts it to a C# bool
		/// before SetImprintIsSet is called.
		/// </summary>
		static void n_SetImprintIsSet_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetImprintIsSet (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setImprintIsSet_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='setImprintIsSet' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setImprintIsSet", "(Z)V", "GetSetImprintIsSet_ZHandler")]
		public virtual unsafe void SetImprintIsSet (bool p0)
		{
			if (id_setImprintIsSet_Z == IntPtr.Zero)
				id_setImprintIsSet_Z = JNIEnv.GetMethodID (class_ref, "setImprintIsSet", "(Z)V");
			try {
				// The boolean goes to Java through this one-element JValue array rather than as a
				// separate parameter.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImprintIsSet_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImprintIsSet", "(Z)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setMsg_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetMsg_Ljava_lang_String_Handler ()
		{
			if (cb_setMsg_Ljava_lang_String_ == null)
				cb_setMsg_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMsg_Ljava_lang_String_);
			return cb_setMsg_Ljava_lang_String_;
		}

		/// <summary>
		/// This callback returns an IntPtr because the Java setMsg returns a Response. The managed
		/// result goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetMsg_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because native_p0 belongs to the Java caller. It is only read
			// into a managed string here, not released.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetMsg (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setMsg_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='setMsg' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMsg", "(Ljava/lang/String;)Lcom/umeng/commonsdk/statistics/proto/Response;", "GetSetMsg_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Umeng.Commonsdk.Statistics.Proto.Response SetMsg (string p0)
		{
			if (id_setMsg_Ljava_lang_String_ == IntPtr.Zero)
				id_setMsg_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setMsg", "(Ljava/lang/String;)Lcom/umeng/commonsdk/statistics/proto/Response;");
			// The managed string is turned into a new Java string before the call. Its local
			// reference is released in the finally block below whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// __ret holds the Response returned by the Java method, wrapped through GetObject.
				// It reaches the caller only after the finally block has released native_p0.
				global::Com.Umeng.Commonsdk.Statistics.Proto.Response __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (JNIEnv.CallObjectMethod  (Handle, id_setMsg_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMsg", "(Ljava/lang/String;)Lcom/umeng/commonsdk/statistics/proto/Response;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The argument is released only after the Java call has returned, because the Java
				// method uses that reference during the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// setMsgIsSet follows the setImprintIsSet pattern: one boolean argument and no result.
		/// </summary>
		static Delegate cb_setMsgIsSet_Z;
#pragma warning disable 0169
		static Delegate GetSetMsgIsSet_ZHandler ()
		{
			if (cb_setMsgIsSet_Z == null)
				cb_setMsgIsSet_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetMsgIsSet_Z);
			return cb_setMsgIsSet_Z;
		}

		static void n_SetMsgIsSet_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMsgIsSet (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setMsgIsSet_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='setMsgIsSet' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setMsgIsSet", "(Z)V", "GetSetMsgIsSet_ZHandler")]
		public virtual unsafe void SetMsgIsSet (bool p0)
		{
			if (id_setMsgIsSet_Z == IntPtr.Zero)
				id_setMsgIsSet_Z = JNIEnv.GetMethodID (class_ref, "setMsgIsSet", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setMsgIsSet_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMsgIsSet", "(Z)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setResp_code_I;
#pragma warning disable 0169
		static Delegate GetSetResp_code_IHandler ()
		{
			if (cb_setResp_code_I == null)
				cb_setResp_code_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetResp_code_I);
			return cb_setResp_code_I;
		}

		/// <summary>
		/// setResp_code takes a Java int and returns a Response, so its callback type is
		/// Func&lt;IntPtr, IntPtr, int, IntPtr&gt;. The int arrives unchanged, and the managed
		/// result goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetResp_code_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetResp_code (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setResp_code_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='setResp_code' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setResp_code", "(I)Lcom/umeng/commonsdk/statistics/proto/Response;", "GetSetResp_code_IHandler")]
		public virtual unsafe global::Com.Umeng.Commonsdk.Statistics.Proto.Response SetResp_code (int p0)
		{
			if (id_setResp_code_I == IntPtr.Zero)
				id_setResp_code_I = JNIEnv.GetMethodID (class_ref, "setResp_code", "(I)Lcom/umeng/commonsdk/statistics/proto/Response;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Both branches wrap the returned Java Response with TransferLocalRef, so the
				// caller receives a managed wrapper for whatever object the Java method returned.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (JNIEnv.CallObjectMethod  (Handle, id_setResp_code_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResp_code", "(I)Lcom/umeng/commonsdk/statistics/proto/Response;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// setResp_codeIsSet follows the same single-boolean, no-result pattern as setImprintIsSet
		/// and setMsgIsSet.
		/// </summary>
		static Delegate cb_setResp_codeIsSet_Z;
#pragma warning disable 0169
		static Delegate GetSetResp_codeIsSet_ZHandler ()
		{
			if (cb_setResp_codeIsSet_Z == null)
				cb_setResp_codeIsSet_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetResp_codeIsSet_Z);
			return cb_setResp_codeIsSet_Z;
		}

		static void n_SetResp_codeIsSet_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetResp_codeIsSet (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setResp_codeIsSet_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='setResp_codeIsSet' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setResp_codeIsSet", "(Z)V", "GetSetResp_codeIsSet_ZHandler")]
		public virtual unsafe void SetResp_codeIsSet (bool p0)
		{
			if (id_setResp_codeIsSet_Z == IntPtr.Zero)
				id_setResp_codeIsSet_Z = JNIEnv.GetMethodID (class_ref, "setResp_codeIsSet", "(Z)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setResp_codeIsSet_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResp_codeIsSet", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// unsetImprint, unsetMsg and unsetResp_code share one shape: a Java void method with no
		/// arguments, an Action&lt;IntPtr, IntPtr&gt; callback, and a managed method that
		/// dispatches by type.
		/// </summary>
		static Delegate cb_unsetImprint;
#pragma warning disable 0169
		static Delegate GetUnsetImprintHandler ()
		{
			if (cb_unsetImprint == null)
				cb_unsetImprint = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UnsetImprint);
			return cb_unsetImprint;
		}

		static void n_UnsetImprint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UnsetImprint ();
		}
#pragma warning restore 0169

		static IntPtr id_unsetImprint;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='unsetImprint' and count(parameter)=0]"
		[Register ("unsetImprint", "()V", "GetUnsetImprintHandler")]
		public virtual unsafe void UnsetImprint ()
		{
			// The ID is resolved lazily like every other member's, so the first call also pays for
			// the lookup by name and signature.
			if (id_unsetImprint == IntPtr.Zero)
				id_unsetImprint = JNIEnv.GetMethodID (class_ref, "unsetImprint", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_unsetImprint);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unsetImprint", "()V"));
			} finally {
			}
		}

		static Delegate cb_unsetMsg;
#pragma warning disable 0169
		static Delegate GetUnsetMsgHandler ()
		{
			if (cb_unsetMsg == null)
				cb_unsetMsg = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UnsetMsg);
			return cb_unsetMsg;
		}

		static void n_UnsetMsg (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UnsetMsg ();
		}
#pragma warning restore 0169

		static IntPtr id_unsetMsg;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='unsetMsg' and count(parameter)=0]"
		[Register ("unsetMsg", "()V", "GetUnsetMsgHandler")]
		public virtual unsafe void UnsetMsg ()
		{
			if (id_unsetMsg == IntPtr.Zero)
				id_unsetMsg = JNIEnv.GetMethodID (class_ref, "unsetMsg", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_unsetMsg);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unsetMsg", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// As in every other n_ method, the receiver is looked up with DoNotTransfer, because the
		/// Java reference belongs to the caller's frame and is not released here.
		/// </summary>
		static Delegate cb_unsetResp_code;
#pragma warning disable 0169
		static Delegate GetUnsetResp_codeHandler ()
		{
			if (cb_unsetResp_code == null)
				cb_unsetResp_code = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_UnsetResp_code);
			return cb_unsetResp_code;
		}

		static void n_UnsetResp_code (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UnsetResp_code ();
		}
#pragma warning restore 0169

		static IntPtr id_unsetResp_code;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='unsetResp_code' and count(parameter)=0]"
		[Register ("unsetResp_code", "()V", "GetUnsetResp_codeHandler")]
		public virtual unsafe void UnsetResp_code ()
		{
			if (id_unsetResp_code == IntPtr.Zero)
				id_unsetResp_code = JNIEnv.GetMethodID (class_ref, "unsetResp_code", "()V");
			try {
				// For a managed subclass, the non-virtual call reaches Response's Java
				// unsetResp_code and not the subclass override, which avoids the loop described
				// for IsSetImprint.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_unsetResp_code);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unsetResp_code", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Connector for validate. When Java calls validate on an object backed by a managed
		/// subclass, n_Validate routes the call to that subclass's Validate.
		/// </summary>
		static Delegate cb_validate;
#pragma warning disable 0169
		static Delegate GetValidateHandler ()
		{
			if (cb_validate == null)
				cb_validate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Validate);
			return cb_validate;
		}

		static void n_Validate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Proto.Response __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Proto.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Validate ();
		}
#pragma warning restore 0169

		static IntPtr id_validate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.proto']/class[@name='Response']/method[@name='validate' and count(parameter)=0]"
		[Register ("validate", "()V", "GetValidateHandler")]
		public virtual unsafe void Validate ()
		{
			if (id_validate == IntPtr.Zero)
				id_validate = JNIEnv.GetMethodID (class_ref, "validate", "()V");
			try {
				// Validate only forwards to the Java validate method. Any Java exception raised
				// there surfaces from the JNI call as a managed exception, and the finally block
				// adds no cleanup.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_validate);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "validate", "()V"));
			} finally {
			}
		}

	}
}
