/*
 * Wraps a Java object that implements the callback interface, so managed code can call its
 * onImprintValueChanged method through JNI and Java can call back into a managed implementation.
 * The constructor first checks the handle against the Java class resolved at type load. It then
 * caches a global reference to the object's runtime class, which Dispose releases. Outgoing calls
 * look up the method ID lazily, turn both strings into local references, make the call and free
 * them. Incoming calls pass through a cached delegate that unwraps the Java strings and forwards
 * them to the managed object.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/interface[@name='UMImprintChangeCallback']"
	[global::Android.Runtime.Register ("com/umeng/commonsdk/statistics/internal/UMImprintChangeCallback", DoNotGenerateAcw=true)]
	internal class IUMImprintChangeCallbackInvoker : global::Java.Lang.Object, IUMImprintChangeCallback {

		/// <summary>
		/// Resolved once by the static initializer and used only by Validate to test whether a
		/// handle is an instance of the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/umeng/commonsdk/statistics/internal/UMImprintChangeCallback");

		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IUMImprintChangeCallbackInvoker); }
		}

		public static IUMImprintChangeCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUMImprintChangeCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
			// InvalidCastException, naming its real class, before the base class takes the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.umeng.commonsdk.statistics.internal.UMImprintChangeCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset together make a second Dispose skip DeleteGlobalRef
			// instead of freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUMImprintChangeCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The object's own class is used rather than java_class_ref, so method lookups resolve
			// on the concrete implementation. The local reference is promoted to a global one
			// because local references end when the current JNI frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnImprintValueChanged_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Created once and kept in a static field, so the delegate Java calls through stays
			// reachable.
			if (cb_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnImprintValueChanged_Ljava_lang_String_Ljava_lang_String_);
			return cb_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnImprintValueChanged_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Umeng.Commonsdk.Statistics.Internal.IUMImprintChangeCallback __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Internal.IUMImprintChangeCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the Java caller still owns both string references.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnImprintValueChanged (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void OnImprintValueChanged (string p0, string p1)
		{
			// Cached per instance because the ID is looked up on this instance's class_ref.
			if (id_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onImprintValueChanged", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_onImprintValueChanged_Ljava_lang_String_Ljava_lang_String_, __args);
			// Freed after the call, so repeated calls on one thread do not fill the JNI local
			// reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
