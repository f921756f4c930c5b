/*
 * Binds a Java object that keeps request counters and timings, so managed code can read and write
 * three of its instance fields and call its getters and logging methods. Instances come from the
 * static GetInstance with a Context, or from the runtime through the protected handle constructor.
 * Field and method IDs are looked up on first use and cached in static fields shared by all
 * instances. Every virtual member calls Java normally when the object is exactly StatTracer, and
 * non-virtually on the Java class when it is a managed subclass. Each virtual member also has a
 * static delegate and an n_ callback through which Java reaches a managed override.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']"
	[global::Android.Runtime.Register ("com/umeng/commonsdk/statistics/internal/StatTracer", DoNotGenerateAcw=true)]
	public class StatTracer : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all instances, because a JNI field ID belongs to the class, not to one object.
		/// </summary>
		static IntPtr mFailedRequest_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/field[@name='mFailedRequest']"
		[Register ("mFailedRequest")]
		public int MFailedRequest {
			get {
				// "I" is the JNI signature for a Java int, matching the int property type.
				if (mFailedRequest_jfieldId == IntPtr.Zero)
					mFailedRequest_jfieldId = JNIEnv.GetFieldID (class_ref, "mFailedRequest", "I");
				// Each read goes straight to the Java field and nothing is held on the managed
				// side, so a value Java has just written is seen at once.
				return JNIEnv.GetIntField (Handle, mFailedRequest_jfieldId);
			}
			set {
				// The setter does its own lookup, so it works even if the getter has never run.
				if (mFailedRequest_jfieldId == IntPtr.Zero)
					mFailedRequest_jfieldId = JNIEnv.GetFieldID (class_ref, "mFailedRequest", "I");
				try {
					// Writes the Java field directly, so no Java method runs as part of the
					// assignment.
					JNIEnv.SetField (Handle, mFailedRequest_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// "J" is the JNI signature for a Java long, matching the 64-bit property.
		/// </summary>
		static IntPtr mLastSuccessfulRequestTime_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/field[@name='mLastSuccessfulRequestTime']"
		[Register ("mLastSuccessfulRequestTime")]
		public long MLastSuccessfulRequestTime {
			get {
				if (mLastSuccessfulRequestTime_jfieldId == IntPtr.Zero)
					mLastSuccessfulRequestTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastSuccessfulRequestTime", "J");
				// Like the other field properties, this reads the live Java value on every access.
				return JNIEnv.GetLongField (Handle, mLastSuccessfulRequestTime_jfieldId);
			}
			set {
				if (mLastSuccessfulRequestTime_jfieldId == IntPtr.Zero)
					mLastSuccessfulRequestTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastSuccessfulRequestTime", "J");
				try {
					JNIEnv.SetField (Handle, mLastSuccessfulRequestTime_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Follows the same lazy field-ID caching as MFailedRequest, with its own static slot.
		/// </summary>
		static IntPtr mSuccessfulRequest_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/field[@name='mSuccessfulRequest']"
		[Register ("mSuccessfulRequest")]
		public int MSuccessfulRequest {
			get {
				if (mSuccessfulRequest_jfieldId == IntPtr.Zero)
					mSuccessfulRequest_jfieldId = JNIEnv.GetFieldID (class_ref, "mSuccessfulRequest", "I");
				// "I" again, so the value is a 32-bit int on both sides.
				return JNIEnv.GetIntField (Handle, mSuccessfulRequest_jfieldId);
			}
			set {
				if (mSuccessfulRequest_jfieldId == IntPtr.Zero)
					mSuccessfulRequest_jfieldId = JNIEnv.GetFieldID (class_ref, "mSuccessfulRequest", "I");
				try {
					// The value is boxed into nothing; SetField with an int writes the Java int
					// field directly.
					JNIEnv.SetField (Handle, mSuccessfulRequest_jfieldId, value);
				} finally {
				}
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in this class goes through this property, so the class is
		/// found once and then reused from java_class_handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/commonsdk/statistics/internal/StatTracer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together decide, in each virtual member, whether to
		/// call Java virtually or non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StatTracer); }
		}

		/// <summary>
		/// Used by the runtime and GetInstance to wrap an existing Java object. Managed code
		/// obtains instances through GetInstance.
		/// </summary>
		protected StatTracer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getFirstActivateTime;
#pragma warning disable 0169
		static Delegate GetGetFirstActivateTimeHandler ()
		{
			// Created once and held statically, so the delegate registered for Java stays alive
			// for the life of the process.
			if (cb_getFirstActivateTime == null)
				cb_getFirstActivateTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFirstActivateTime);
			return cb_getFirstActivateTime;
		}

		/// <summary>
		/// Java enters here when a managed subclass overrides FirstActivateTime. It finds the
		/// managed peer without taking ownership of the reference, then reads the property, which
		/// may run the override.
		/// </summary>
		static long n_GetFirstActivateTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FirstActivateTime;
		}
#pragma warning restore 0169

		static IntPtr id_getFirstActivateTime;
		public virtual unsafe long FirstActivateTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='getFirstActivateTime' and count(parameter)=0]"
			[Register ("getFirstActivateTime", "()J", "GetGetFirstActivateTimeHandler")]
			get {
				// "()J" means no arguments and a long result.
				if (id_getFirstActivateTime == IntPtr.Zero)
					id_getFirstActivateTime = JNIEnv.GetMethodID (class_ref, "getFirstActivateTime", "()J");
				try {

					// For a plain StatTracer a normal virtual call runs the Java method. For a
					// managed subclass, a virtual call would route back into the managed override,
					// so the Java implementation is called non-virtually on ThresholdClass. That
					// branch looks up its method ID again on every call instead of caching it.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getFirstActivateTime);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstActivateTime", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_isFirstRequest;
#pragma warning disable 0169
		static Delegate GetIsFirstRequestHandler ()
		{
			// The Func type fixes the marshalled signature: the JNI environment, the receiver, and
			// a bool return.
			if (cb_isFirstRequest == null)
				cb_isFirstRequest = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFirstRequest);
			return cb_isFirstRequest;
		}

		static bool n_IsFirstRequest (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property, so an override in a subclass decides the value returned
			// to Java.
			return __this.IsFirstRequest;
		}
#pragma warning restore 0169

		static IntPtr id_isFirstRequest;
		public virtual unsafe bool IsFirstRequest {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='isFirstRequest' and count(parameter)=0]"
			[Register ("isFirstRequest", "()Z", "GetIsFirstRequestHandler")]
			get {
				// "()Z" means no arguments and a boolean result.
				if (id_isFirstRequest == IntPtr.Zero)
					id_isFirstRequest = JNIEnv.GetMethodID (class_ref, "isFirstRequest", "()Z");
				try {

					// Same dispatch choice as FirstActivateTime, which keeps a base call from a
					// managed override from re-entering that override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isFirstRequest);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFirstRequest", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_getLastReqTime;
#pragma warning disable 0169
		static Delegate GetGetLastReqTimeHandler ()
		{
			if (cb_getLastReqTime == null)
				cb_getLastReqTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetLastReqTime);
			return cb_getLastReqTime;
		}

		static long n_GetLastReqTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed property value as the Java long result.
			return __this.LastReqTime;
		}
#pragma warning restore 0169

		static IntPtr id_getLastReqTime;
		public virtual unsafe long LastReqTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='getLastReqTime' and count(parameter)=0]"
			[Register ("getLastReqTime", "()J", "GetGetLastReqTimeHandler")]
			get {
				// "()J" again: no arguments and a long result.
				if (id_getLastReqTime == IntPtr.Zero)
					id_getLastReqTime = JNIEnv.GetMethodID (class_ref, "getLastReqTime", "()J");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod (Handle, id_getLastReqTime);
					else
						return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLastReqTime", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getLastRequestLatency;
#pragma warning disable 0169
		static Delegate GetGetLastRequestLatencyHandler ()
		{
			if (cb_getLastRequestLatency == null)
				cb_getLastRequestLatency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLastRequestLatency);
			return cb_getLastRequestLatency;
		}

		static int n_GetLastRequestLatency (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int returned here goes back to Java as the method's int result.
			return __this.LastRequestLatency;
		}
#pragma warning restore 0169

		static IntPtr id_getLastRequestLatency;
		public virtual unsafe int LastRequestLatency {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='getLastRequestLatency' and count(parameter)=0]"
			[Register ("getLastRequestLatency", "()I", "GetGetLastRequestLatencyHandler")]
			get {
				// "()I" means no arguments and an int result.
				if (id_getLastRequestLatency == IntPtr.Zero)
					id_getLastRequestLatency = JNIEnv.GetMethodID (class_ref, "getLastRequestLatency", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getLastRequestLatency);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLastRequestLatency", "()I"));
				} finally {
				}
			}
		}

		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstance", "(Landroid/content/Context;)Lcom/umeng/commonsdk/statistics/internal/StatTracer;", "")]
		public static unsafe global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer GetInstance (global::Android.Content.Context p0)
		{
			// Looked up as a static method on class_ref, so no instance is needed before the first
			// call.
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/umeng/commonsdk/statistics/internal/StatTracer;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Context is passed as its JNI handle.
				__args [0] = new JValue (p0);
				var __rm = JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance_Landroid_content_Context_, __args);
				// TransferLocalRef lets the managed wrapper take over the local reference the
				// static call returned.
				return global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (__rm, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_logFailedRequest;
#pragma warning disable 0169
		static Delegate GetLogFailedRequestHandler ()
		{
			if (cb_logFailedRequest == null)
				cb_logFailedRequest = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_LogFailedRequest);
			return cb_logFailedRequest;
		}

		static void n_LogFailedRequest (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed LogFailedRequest, which for a plain StatTracer calls straight back
			// into the Java method.
			__this.LogFailedRequest ();
		}
#pragma warning restore 0169

		static IntPtr id_logFailedRequest;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='logFailedRequest' and count(parameter)=0]"
		[Register ("logFailedRequest", "()V", "GetLogFailedRequestHandler")]
		public virtual unsafe void LogFailedRequest ()
		{
			// "()V" means no arguments and no result.
			if (id_logFailedRequest == IntPtr.Zero)
				id_logFailedRequest = JNIEnv.GetMethodID (class_ref, "logFailedRequest", "()V");
			try {

				// Same dispatch rule as the getters; the non-virtual branch looks up its method ID
				// on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_logFailedRequest);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logFailedRequest", "()V"));
			} finally {
			}
		}

		static Delegate cb_logRequestEnd;
#pragma warning disable 0169
		static Delegate GetLogRequestEndHandler ()
		{
			if (cb_logRequestEnd == null)
				cb_logRequestEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_LogRequestEnd);
			return cb_logRequestEnd;
		}

		static void n_LogRequestEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed method, so a subclass override runs when Java calls
			// logRequestEnd.
			__this.LogRequestEnd ();
		}
#pragma warning restore 0169

		static IntPtr id_logRequestEnd;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='logRequestEnd' and count(parameter)=0]"
		[Register ("logRequestEnd", "()V", "GetLogRequestEndHandler")]
		public virtual unsafe void LogRequestEnd ()
		{
			if (id_logRequestEnd == IntPtr.Zero)
				id_logRequestEnd = JNIEnv.GetMethodID (class_ref, "logRequestEnd", "()V");
			try {

				// Same two-way dispatch as the other void members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_logRequestEnd);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logRequestEnd", "()V"));
			} finally {
			}
		}

		static Delegate cb_logRequestStart;
#pragma warning disable 0169
		static Delegate GetLogRequestStartHandler ()
		{
			if (cb_logRequestStart == null)
				cb_logRequestStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_LogRequestStart);
			return cb_logRequestStart;
		}

		static void n_LogRequestStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's logRequestStart call to the managed virtual method.
			__this.LogRequestStart ();
		}
#pragma warning restore 0169

		static IntPtr id_logRequestStart;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='logRequestStart' and count(parameter)=0]"
		[Register ("logRequestStart", "()V", "GetLogRequestStartHandler")]
		public virtual unsafe void LogRequestStart ()
		{
			if (id_logRequestStart == IntPtr.Zero)
				id_logRequestStart = JNIEnv.GetMethodID (class_ref, "logRequestStart", "()V");
			try {

				// Same two-way dispatch as the other void members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_logRequestStart);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logRequestStart", "()V"));
			} finally {
			}
		}

		static Delegate cb_logSuccessfulRequest_Z;
#pragma warning disable 0169
		static Delegate GetLogSuccessfulRequest_ZHandler ()
		{
			if (cb_logSuccessfulRequest_Z == null)
				cb_logSuccessfulRequest_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_LogSuccessfulRequest_Z);
			return cb_logSuccessfulRequest_Z;
		}

		static void n_LogSuccessfulRequest_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The JNI boolean arrives already converted to a managed bool, so it is passed on
			// unchanged.
			__this.LogSuccessfulRequest (p0);
		}
#pragma warning restore 0169

		static IntPtr id_logSuccessfulRequest_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='logSuccessfulRequest' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("logSuccessfulRequest", "(Z)V", "GetLogSuccessfulRequest_ZHandler")]
		public virtual unsafe void LogSuccessfulRequest (bool p0)
		{
			if (id_logSuccessfulRequest_Z == IntPtr.Zero)
				id_logSuccessfulRequest_Z = JNIEnv.GetMethodID (class_ref, "logSuccessfulRequest", "(Z)V");
			try {
				// A JValue array on the stack holds the single argument. A bool creates no JNI
				// reference, so nothing needs deleting afterwards.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Both branches pass the same argument array; only the method resolution differs.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_logSuccessfulRequest_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "logSuccessfulRequest", "(Z)V"), __args);
			} finally {
			}
		}

		static Delegate cb_onRequestEnd;
#pragma warning disable 0169
		static Delegate GetOnRequestEndHandler ()
		{
			if (cb_onRequestEnd == null)
				cb_onRequestEnd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRequestEnd);
			return cb_onRequestEnd;
		}

		static void n_OnRequestEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's onRequestEnd call to the managed virtual method.
			__this.OnRequestEnd ();
		}
#pragma warning restore 0169

		static IntPtr id_onRequestEnd;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='onRequestEnd' and count(parameter)=0]"
		[Register ("onRequestEnd", "()V", "GetOnRequestEndHandler")]
		public virtual unsafe void OnRequestEnd ()
		{
			if (id_onRequestEnd == IntPtr.Zero)
				id_onRequestEnd = JNIEnv.GetMethodID (class_ref, "onRequestEnd", "()V");
			try {

				// Same dispatch rule; the non-virtual branch runs the Java code even when a
				// subclass overrides this method.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onRequestEnd);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRequestEnd", "()V"));
			} finally {
			}
		}

		static Delegate cb_onRequestFailed;
#pragma warning disable 0169
		static Delegate GetOnRequestFailedHandler ()
		{
			if (cb_onRequestFailed == null)
				cb_onRequestFailed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRequestFailed);
			return cb_onRequestFailed;
		}

		static void n_OnRequestFailed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's onRequestFailed call to the managed virtual method.
			__this.OnRequestFailed ();
		}
#pragma warning restore 0169

		static IntPtr id_onRequestFailed;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='onRequestFailed' and count(parameter)=0]"
		[Register ("onRequestFailed", "()V", "GetOnRequestFailedHandler")]
		public virtual unsafe void OnRequestFailed ()
		{
			if (id_onRequestFailed == IntPtr.Zero)
				id_onRequestFailed = JNIEnv.GetMethodID (class_ref, "onRequestFailed", "()V");
			try {

				// Same two-way dispatch as the other void members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onRequestFailed);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRequestFailed", "()V"));
			} finally {
			}
		}

		static Delegate cb_onRequestStart;
#pragma warning disable 0169
		static Delegate GetOnRequestStartHandler ()
		{
			if (cb_onRequestStart == null)
				cb_onRequestStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRequestStart);
			return cb_onRequestStart;
		}

		static void n_OnRequestStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's onRequestStart call to the managed virtual method.
			__this.OnRequestStart ();
		}
#pragma warning restore 0169

		static IntPtr id_onRequestStart;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='onRequestStart' and count(parameter)=0]"
		[Register ("onRequestStart", "()V", "GetOnRequestStartHandler")]
		public virtual unsafe void OnRequestStart ()
		{
			if (id_onRequestStart == IntPtr.Zero)
				id_onRequestStart = JNIEnv.GetMethodID (class_ref, "onRequestStart", "()V");
			try {

				// Same two-way dispatch as the other void members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onRequestStart);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRequestStart", "()V"));
			} finally {
			}
		}

		static Delegate cb_onRequestSucceed_Z;
#pragma warning disable 0169
		static Delegate GetOnRequestSucceed_ZHandler ()
		{
			if (cb_onRequestSucceed_Z == null)
				cb_onRequestSucceed_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnRequestSucceed_Z);
			return cb_onRequestSucceed_Z;
		}

		static void n_OnRequestSucceed_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the flag from Java straight to the managed OnRequestSucceed.
			__this.OnRequestSucceed (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onRequestSucceed_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='onRequestSucceed' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onRequestSucceed", "(Z)V", "GetOnRequestSucceed_ZHandler")]
		public virtual unsafe void OnRequestSucceed (bool p0)
		{
			if (id_onRequestSucceed_Z == IntPtr.Zero)
				id_onRequestSucceed_Z = JNIEnv.GetMethodID (class_ref, "onRequestSucceed", "(Z)V");
			try {
				// Argument packing matches LogSuccessfulRequest: one bool in a stack-allocated
				// JValue array.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Both branches pass the same argument array, so the flag reaches Java either way.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onRequestSucceed_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRequestSucceed", "(Z)V"), __args);
			} finally {
			}
		}

		static Delegate cb_saveSate;
#pragma warning disable 0169
		static Delegate GetSaveSateHandler ()
		{
			if (cb_saveSate == null)
				cb_saveSate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SaveSate);
			return cb_saveSate;
		}

		static void n_SaveSate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's saveSate call to the managed SaveSate, keeping the member name
			// exactly as the Java method spells it.
			__this.SaveSate ();
		}
#pragma warning restore 0169

		static IntPtr id_saveSate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='StatTracer']/method[@name='saveSate' and count(parameter)=0]"
		[Register ("saveSate", "()V", "GetSaveSateHandler")]
		public virtual unsafe void SaveSate ()
		{
			// The string must match the Java method name exactly, or GetMethodID fails at the
			// first call.
			if (id_saveSate == IntPtr.Zero)
				id_saveSate = JNIEnv.GetMethodID (class_ref, "saveSate", "()V");
			try {

				// Same two-way dispatch as the other void members.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_saveSate);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "saveSate", "()V"));
			} finally {
			}
		}

	}
}
