/*
 * Exposes a Java analytics protocol class to managed code through JNI. Each method looks up a Java
 * method ID on first use and caches it, packs its arguments into a stack-allocated JValue array,
 * and invokes the Java method on the wrapped object handle. A C# subclass can override the three
 * instance methods. Java then calls back through the static n_ methods, which the handler getters
 * named in each Register attribute wrap in delegates that are created once and cached. Object
 * handles returned by Java are local references, and the managed wrapper takes them over.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Analytics {
	[global::Android.Runtime.Register ("com/umeng/analytics/CoreProtocol", DoNotGenerateAcw=true)]
	public class CoreProtocol : global::Java.Lang.Object, global::Com.Umeng.Commonsdk.Framework.IUMLogDataProtocol {
		/// <summary>
		/// Cached class reference, which stays zero until the first read of class_ref fills it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass receives the field by ref, so the class is looked up once and every
				// later access reuses the result.
				return JNIEnv.FindClass ("com/umeng/analytics/CoreProtocol", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where managed subclassing begins. The instance
		/// methods compare against ThresholdType to choose between virtual and nonvirtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CoreProtocol); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object. The transfer argument says
		/// whether the wrapper takes over the handle's reference.
		/// </summary>
		protected CoreProtocol (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getInstance_Landroid_content_Context_;
		[global::Android.Runtime.Register ("getInstance", "(Landroid/content/Context;)Lcom/umeng/analytics/CoreProtocol;", "")]
		public static unsafe global::Com.Umeng.Analytics.CoreProtocol GetInstance (global::Android.Content.Context p0)
		{
			// The static method ID is resolved once and kept in the static field for all later
			// calls.
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/umeng/analytics/CoreProtocol;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The Java call returns a local reference, so TransferLocalRef hands ownership of
				// it to the managed wrapper.
				global::Com.Umeng.Analytics.CoreProtocol __ret = global::Java.Lang.Object.GetObject<global::Com.Umeng.Analytics.CoreProtocol> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_removeCacheData_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on RemoveCacheData names this getter, so the runtime calls it
		/// when it registers a managed override. The delegate is built only on the first call.
		/// </summary>
		static Delegate GetRemoveCacheData_Ljava_lang_Object_Handler ()
		{
			if (cb_removeCacheData_Ljava_lang_Object_ == null)
				cb_removeCacheData_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveCacheData_Ljava_lang_Object_);
			return cb_removeCacheData_Ljava_lang_Object_;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer is used because the incoming references belong to
		/// the JNI call frame, not to the wrappers.
		/// </summary>
		static void n_RemoveCacheData_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Umeng.Analytics.CoreProtocol __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Analytics.CoreProtocol> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveCacheData (p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeCacheData_Ljava_lang_Object_;
		[global::Android.Runtime.Register ("removeCacheData", "(Ljava/lang/Object;)V", "GetRemoveCacheData_Ljava_lang_Object_Handler")]
		public virtual unsafe void RemoveCacheData (global::Java.Lang.Object p0)
		{
			if (id_removeCacheData_Ljava_lang_Object_ == IntPtr.Zero)
				id_removeCacheData_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "removeCacheData", "(Ljava/lang/Object;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// If the object is exactly CoreProtocol, a normal virtual call runs. For a managed
				// subclass, a nonvirtual call against ThresholdClass is made instead, so a base
				// call from an override reaches the Java implementation rather than dispatching
				// back into the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeCacheData_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeCacheData", "(Ljava/lang/Object;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setupReportData_J;
#pragma warning disable 0169
		static Delegate GetSetupReportData_JHandler ()
		{
			if (cb_setupReportData_J == null)
				cb_setupReportData_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_SetupReportData_J);
			return cb_setupReportData_J;
		}

		static IntPtr n_SetupReportData_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Umeng.Analytics.CoreProtocol __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Analytics.CoreProtocol> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed JSONObject back into a local reference that Java
			// can receive. A null result becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.SetupReportData (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setupReportData_J;
		[global::Android.Runtime.Register ("setupReportData", "(J)Lorg/json/JSONObject;", "GetSetupReportData_JHandler")]
		public virtual unsafe global::Org.Json.JSONObject SetupReportData (long p0)
		{
			if (id_setupReportData_J == IntPtr.Zero)
				id_setupReportData_J = JNIEnv.GetMethodID (class_ref, "setupReportData", "(J)Lorg/json/JSONObject;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The long argument travels to Java as a jlong, matching the J in the signature.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_setupReportData_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setupReportData", "(J)Lorg/json/JSONObject;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_workEvent_Ljava_lang_Object_I;
#pragma warning disable 0169
		static Delegate GetWorkEvent_Ljava_lang_Object_IHandler ()
		{
			if (cb_workEvent_Ljava_lang_Object_I == null)
				cb_workEvent_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WorkEvent_Ljava_lang_Object_I);
			return cb_workEvent_Ljava_lang_Object_I;
		}

		/// <summary>
		/// The int argument arrives as a plain value, so only the object argument needs a wrapper.
		/// </summary>
		static void n_WorkEvent_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Umeng.Analytics.CoreProtocol __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Analytics.CoreProtocol> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WorkEvent (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_workEvent_Ljava_lang_Object_I;
		[global::Android.Runtime.Register ("workEvent", "(Ljava/lang/Object;I)V", "GetWorkEvent_Ljava_lang_Object_IHandler")]
		public virtual unsafe void WorkEvent (global::Java.Lang.Object p0, int p1)
		{
			if (id_workEvent_Ljava_lang_Object_I == IntPtr.Zero)
				id_workEvent_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "workEvent", "(Ljava/lang/Object;I)V");
			try {
				// The two slots follow the order of the signature: the object first, then the int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_workEvent_Ljava_lang_Object_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "workEvent", "(Ljava/lang/Object;I)V"), __args);
			} finally {
			}
		}

	}
}
