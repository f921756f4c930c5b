/*
 * Wraps a Java object and exposes its open flag, its int Level (readable and writable) and two
 * long intervals, plus a static GetService that returns an instance for a Context. Each member
 * caches its Java method ID in a static field on first use, then calls the wrapped Handle through
 * JNI. The call is virtual for an exact Defcon and nonvirtual for a managed subclass. Cached
 * delegates and n_ callbacks, named in the Register attributes, let Java calls on a subclass reach
 * managed overrides.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Noise
{
    /// <summary>
    /// Binds this type to the existing Java class of that name, without producing a separate Java
    /// wrapper class for it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/umeng/commonsdk/statistics/noise/Defcon", DoNotGenerateAcw=true)]
    public class Defcon : global::Java.Lang.Object
    {

        /// <summary>
        /// Java class reference stored by FindClass. It stays IntPtr.Zero until class_ref is first
        /// read.
        /// </summary>
        internal static   IntPtr java_class_handle;
        /// <summary>
        /// FindClass fills java_class_handle through the ref argument on first use, and later reads
        /// reuse it. All method ID lookups and the static call start here.
        /// </summary>
        internal static   IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/umeng/commonsdk/statistics/noise/Defcon", ref java_class_handle);
            }
        }

        /// <summary>
        /// The class used for nonvirtual calls when the object is a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in every member to decide whether virtual dispatch is safe.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (Defcon); }
        }

        /// <summary>
        /// Wraps an existing Java reference, as GetObject does in the callbacks and in GetService.
        /// transfer decides whether the wrapper owns the reference.
        /// </summary>
        protected Defcon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached delegate for the isOpen callback.
        /// </summary>
        static Delegate cb_isOpen;
#pragma warning disable 0169
        /// <summary>
        /// Reached only by the name given in the Register attribute on IsOpen. It builds the
        /// delegate once.
        /// </summary>
        static Delegate GetIsOpenHandler ()
        {
            if (cb_isOpen == null)
                cb_isOpen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOpen);
            return cb_isOpen;
        }

        /// <summary>
        /// Called from Java on a managed subclass. DoNotTransfer leaves the caller's reference
        /// untouched, and the virtual IsOpen runs the override.
        /// </summary>
        static bool n_IsOpen (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsOpen;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for isOpen with signature "()Z", zero until first read.
        /// </summary>
        static IntPtr id_isOpen;
        public virtual unsafe bool IsOpen {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='Defcon']/method[@name='isOpen' and count(parameter)=0]"
            [Register ("isOpen", "()Z", "GetIsOpenHandler")]
            get {
                // One lookup on first read, shared by every instance afterwards.
                if (id_isOpen == IntPtr.Zero)
                    id_isOpen = JNIEnv.GetMethodID (class_ref, "isOpen", "()Z");
                try {

                    // Exact type uses virtual dispatch. A subclass calls this class's Java method
                    // directly so it does not loop back into its own managed override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod  (Handle, id_isOpen);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOpen", "()Z"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getLevel callback.
        /// </summary>
        static Delegate cb_getLevel;
#pragma warning disable 0169
        static Delegate GetGetLevelHandler ()
        {
            if (cb_getLevel == null)
                cb_getLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLevel);
            return cb_getLevel;
        }

        /// <summary>
        /// Routes a Java getLevel call on a managed subclass to the Level getter.
        /// </summary>
        static int n_GetLevel (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Level;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached delegate for the setLevel callback. It is separate from the getter's delegate
        /// because Java sees two methods.
        /// </summary>
        static Delegate cb_setLevel_I;
#pragma warning disable 0169
        static Delegate GetSetLevel_IHandler ()
        {
            if (cb_setLevel_I == null)
                cb_setLevel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLevel_I);
            return cb_setLevel_I;
        }

        /// <summary>
        /// Called from Java with the new int. Assigning through the virtual Level setter runs any
        /// managed override.
        /// </summary>
        static void n_SetLevel_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Level = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Getter and setter are separate Java methods, so each keeps its own cached ID.
        /// </summary>
        static IntPtr id_getLevel;
        static IntPtr id_setLevel_I;
        /// <summary>
        /// Int level on the Java object, read through getLevel "()I" and written through setLevel
        /// "(I)V".
        /// </summary>
        public virtual unsafe int Level {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='Defcon']/method[@name='getLevel' and count(parameter)=0]"
            [Register ("getLevel", "()I", "GetGetLevelHandler")]
            get {
                if (id_getLevel == IntPtr.Zero)
                    id_getLevel = JNIEnv.GetMethodID (class_ref, "getLevel", "()I");
                try {

                    // Virtual read for an exact Defcon, nonvirtual for subclasses, as with the
                    // other getters.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getLevel);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLevel", "()I"));
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='Defcon']/method[@name='setLevel' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setLevel", "(I)V", "GetSetLevel_IHandler")]
            set {
                // Setter ID is looked up on the first write, independent of whether the getter has
                // run.
                if (id_setLevel_I == IntPtr.Zero)
                    id_setLevel_I = JNIEnv.GetMethodID (class_ref, "setLevel", "(I)V");
                try {
                    // One stack slot holds the new value for the JNI call.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (value);
                    // Same dispatch choice as the getter, using void calls with the argument
                    // array.
                    if (GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod (Handle, id_setLevel_I, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLevel", "(I)V"), __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getReqInterval callback.
        /// </summary>
        static Delegate cb_getReqInterval;
#pragma warning disable 0169
        static Delegate GetGetReqIntervalHandler ()
        {
            // Built once from a Func returning long to match the "()J" signature.
            if (cb_getReqInterval == null)
                cb_getReqInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetReqInterval);
            return cb_getReqInterval;
        }

        /// <summary>
        /// Returns the managed ReqInterval override's value to the Java caller.
        /// </summary>
        static long n_GetReqInterval (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ReqInterval;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getReqInterval with signature "()J".
        /// </summary>
        static IntPtr id_getReqInterval;
        /// <summary>
        /// Long result of the Java getReqInterval method. Units are defined by the Java side.
        /// </summary>
        public virtual unsafe long ReqInterval {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='Defcon']/method[@name='getReqInterval' and count(parameter)=0]"
            [Register ("getReqInterval", "()J", "GetGetReqIntervalHandler")]
            get {
                if (id_getReqInterval == IntPtr.Zero)
                    id_getReqInterval = JNIEnv.GetMethodID (class_ref, "getReqInterval", "()J");
                try {

                    // The long-returning JNI calls preserve the full 64-bit value.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod  (Handle, id_getReqInterval);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReqInterval", "()J"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getRetryInterval callback.
        /// </summary>
        static Delegate cb_getRetryInterval;
#pragma warning disable 0169
        static Delegate GetGetRetryIntervalHandler ()
        {
            if (cb_getRetryInterval == null)
                cb_getRetryInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetRetryInterval);
            return cb_getRetryInterval;
        }

        /// <summary>
        /// Routes a Java getRetryInterval call on a managed subclass to the RetryInterval override.
        /// </summary>
        static long n_GetRetryInterval (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RetryInterval;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getRetryInterval with signature "()J".
        /// </summary>
        static IntPtr id_getRetryInterval;
        public virtual unsafe long RetryInterval {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='Defcon']/method[@name='getRetryInterval' and count(parameter)=0]"
            [Register ("getRetryInterval", "()J", "GetGetRetryIntervalHandler")]
            get {
                if (id_getRetryInterval == IntPtr.Zero)
                    id_getRetryInterval = JNIEnv.GetMethodID (class_ref, "getRetryInterval", "()J");
                try {

                    // Virtual for an exact Defcon, nonvirtual for subclasses.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod  (Handle, id_getRetryInterval);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRetryInterval", "()J"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Static method ID for getService(Context) returning a Defcon.
        /// </summary>
        static IntPtr id_getService_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='Defcon']/method[@name='getService' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("getService", "(Landroid/content/Context;)Lcom/umeng/commonsdk/statistics/noise/Defcon;", "")]
        public static unsafe global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon GetService (global::Android.Content.Context p0)
        {
            // Static lookup through class_ref. With no virtual dispatch, no ThresholdType check
            // follows.
            if (id_getService_Landroid_content_Context_ == IntPtr.Zero)
                id_getService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getService", "(Landroid/content/Context;)Lcom/umeng/commonsdk/statistics/noise/Defcon;");
            try {
                // A single stack slot for the Context argument.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // The wrapper takes ownership of the returned local reference through
                // TransferLocalRef. A null Java result gives null.
                global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon __ret = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.Defcon> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getService_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }
    }
}
