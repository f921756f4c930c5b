/*
 * Wraps a Java object that reports a delay time, an elapsed time and an active flag. It can also
 * be told to deactivate and asked whether latency should start. A static GetService builds an
 * instance from a Context and a StatTracer. Each member caches its Java method ID on first use and
 * calls the wrapped Handle through JNI. The call is virtual for an exact ImLatent and nonvirtual
 * for managed subclasses. Cached delegates and n_ callbacks, named in the Register attributes, let
 * Java reach managed overrides.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Noise
{
    /// <summary>
    /// Binds this type to the existing Java class of that name, with no separate Java wrapper class
    /// produced.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/umeng/commonsdk/statistics/noise/ImLatent", DoNotGenerateAcw=true)]
    public class ImLatent : global::Java.Lang.Object
    {

        /// <summary>
        /// Class reference filled by FindClass on first use. It stays IntPtr.Zero until then.
        /// </summary>
        internal static   IntPtr java_class_handle;
        /// <summary>
        /// FindClass stores the found reference through the ref argument, so only the first read
        /// searches. All lookups and the static call rely on it.
        /// </summary>
        internal static   IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/umeng/commonsdk/statistics/noise/ImLatent", ref java_class_handle);
            }
        }

        /// <summary>
        /// The class that nonvirtual calls target when the object is a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() to choose the call style in each member.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ImLatent); }
        }

        /// <summary>
        /// Wraps an existing Java reference, used by GetObject in the callbacks and GetService.
        /// transfer sets whether the wrapper owns that reference.
        /// </summary>
        protected ImLatent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached delegate for the getDelayTime callback.
        /// </summary>
        static Delegate cb_getDelayTime;
#pragma warning disable 0169
        static Delegate GetGetDelayTimeHandler ()
        {
            // Built once from a Func returning long, matching "()J".
            if (cb_getDelayTime == null)
                cb_getDelayTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetDelayTime);
            return cb_getDelayTime;
        }

        /// <summary>
        /// Called from Java on a managed subclass. The caller keeps its reference (DoNotTransfer),
        /// and the override's value is returned.
        /// </summary>
        static long n_GetDelayTime (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DelayTime;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getDelayTime, zero until first read.
        /// </summary>
        static IntPtr id_getDelayTime;
        /// <summary>
        /// Long result of the Java getDelayTime method.
        /// </summary>
        public virtual unsafe long DelayTime {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ImLatent']/method[@name='getDelayTime' and count(parameter)=0]"
            [Register ("getDelayTime", "()J", "GetGetDelayTimeHandler")]
            get {
                if (id_getDelayTime == IntPtr.Zero)
                    id_getDelayTime = JNIEnv.GetMethodID (class_ref, "getDelayTime", "()J");
                try {

                    // Exact type uses virtual dispatch. A subclass calls the Java implementation
                    // directly so it does not re-enter its override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod  (Handle, id_getDelayTime);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDelayTime", "()J"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getElapsedTime callback.
        /// </summary>
        static Delegate cb_getElapsedTime;
#pragma warning disable 0169
        static Delegate GetGetElapsedTimeHandler ()
        {
            if (cb_getElapsedTime == null)
                cb_getElapsedTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetElapsedTime);
            return cb_getElapsedTime;
        }

        /// <summary>
        /// Routes a Java getElapsedTime call to the managed ElapsedTime override.
        /// </summary>
        static long n_GetElapsedTime (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ElapsedTime;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getElapsedTime with signature "()J".
        /// </summary>
        static IntPtr id_getElapsedTime;
        public virtual unsafe long ElapsedTime {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ImLatent']/method[@name='getElapsedTime' and count(parameter)=0]"
            [Register ("getElapsedTime", "()J", "GetGetElapsedTimeHandler")]
            get {
                if (id_getElapsedTime == IntPtr.Zero)
                    id_getElapsedTime = JNIEnv.GetMethodID (class_ref, "getElapsedTime", "()J");
                try {

                    // Same virtual or nonvirtual choice. The nonvirtual method ID is looked up
                    // again on every call.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallLongMethod  (Handle, id_getElapsedTime);
                    else
                        return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElapsedTime", "()J"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the isLatentActivite callback.
        /// </summary>
        static Delegate cb_isLatentActivite;
#pragma warning disable 0169
        static Delegate GetIsLatentActiviteHandler ()
        {
            if (cb_isLatentActivite == null)
                cb_isLatentActivite = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLatentActivite);
            return cb_isLatentActivite;
        }

        /// <summary>
        /// Returns the managed override's boolean to the Java caller.
        /// </summary>
        static bool n_IsLatentActivite (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsLatentActivite;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for isLatentActivite with signature "()Z".
        /// </summary>
        static IntPtr id_isLatentActivite;
        public virtual unsafe bool IsLatentActivite {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ImLatent']/method[@name='isLatentActivite' and count(parameter)=0]"
            [Register ("isLatentActivite", "()Z", "GetIsLatentActiviteHandler")]
            get {
                if (id_isLatentActivite == IntPtr.Zero)
                    id_isLatentActivite = JNIEnv.GetMethodID (class_ref, "isLatentActivite", "()Z");
                try {

                    // Boolean read, dispatched the same way as the other getters.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod  (Handle, id_isLatentActivite);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLatentActivite", "()Z"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Static method ID for getService(Context, StatTracer) returning an ImLatent.
        /// </summary>
        static IntPtr id_getService_Landroid_content_Context_Lcom_umeng_commonsdk_statistics_internal_StatTracer_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ImLatent']/method[@name='getService' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.umeng.commonsdk.statistics.internal.StatTracer']]"
        [Register ("getService", "(Landroid/content/Context;Lcom/umeng/commonsdk/statistics/internal/StatTracer;)Lcom/umeng/commonsdk/statistics/noise/ImLatent;", "")]
        public static unsafe global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent GetService (global::Android.Content.Context p0, global::Com.Umeng.Commonsdk.Statistics.Internal.StatTracer p1)
        {
            // Looked up once through class_ref with the full two-argument signature. It is a
            // static call, so there is no ThresholdType check.
            if (id_getService_Landroid_content_Context_Lcom_umeng_commonsdk_statistics_internal_StatTracer_ == IntPtr.Zero)
                id_getService_Landroid_content_Context_Lcom_umeng_commonsdk_statistics_internal_StatTracer_ = JNIEnv.GetStaticMethodID (class_ref, "getService", "(Landroid/content/Context;Lcom/umeng/commonsdk/statistics/internal/StatTracer;)Lcom/umeng/commonsdk/statistics/noise/ImLatent;");
            try {
                // Two stack slots in Java parameter order: the Context first, then the StatTracer.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // TransferLocalRef hands the returned local reference to the wrapper. A null Java
                // result gives null.
                global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent __ret = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getService_Landroid_content_Context_Lcom_umeng_commonsdk_statistics_internal_StatTracer_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for the latentDeactivite callback.
        /// </summary>
        static Delegate cb_latentDeactivite;
#pragma warning disable 0169
        static Delegate GetLatentDeactiviteHandler ()
        {
            // Built from an Action with no extra arguments, because the Java method takes none and
            // returns void.
            if (cb_latentDeactivite == null)
                cb_latentDeactivite = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_LatentDeactivite);
            return cb_latentDeactivite;
        }

        /// <summary>
        /// Called from Java on a managed subclass, and runs the virtual LatentDeactivite so the
        /// override executes.
        /// </summary>
        static void n_LatentDeactivite (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.LatentDeactivite ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for latentDeactivite with signature "()V".
        /// </summary>
        static IntPtr id_latentDeactivite;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ImLatent']/method[@name='latentDeactivite' and count(parameter)=0]"
        [Register ("latentDeactivite", "()V", "GetLatentDeactiviteHandler")]
        public virtual unsafe void LatentDeactivite ()
        {
            // Looked up once, then reused for all instances.
            if (id_latentDeactivite == IntPtr.Zero)
                id_latentDeactivite = JNIEnv.GetMethodID (class_ref, "latentDeactivite", "()V");
            try {

                // Void call. A subclass goes nonvirtual so its override is not re-entered through
                // the callback.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_latentDeactivite);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "latentDeactivite", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for the shouldStartLatency callback.
        /// </summary>
        static Delegate cb_shouldStartLatency;
#pragma warning disable 0169
        static Delegate GetShouldStartLatencyHandler ()
        {
            if (cb_shouldStartLatency == null)
                cb_shouldStartLatency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldStartLatency);
            return cb_shouldStartLatency;
        }

        /// <summary>
        /// Hands the managed ShouldStartLatency result back to the Java caller as its boolean.
        /// </summary>
        static bool n_ShouldStartLatency (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ImLatent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShouldStartLatency ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for shouldStartLatency with signature "()Z".
        /// </summary>
        static IntPtr id_shouldStartLatency;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ImLatent']/method[@name='shouldStartLatency' and count(parameter)=0]"
        [Register ("shouldStartLatency", "()Z", "GetShouldStartLatencyHandler")]
        public virtual unsafe bool ShouldStartLatency ()
        {
            // Cached on first call. Unlike the properties above, this is a method, so each call
            // asks Java again.
            if (id_shouldStartLatency == IntPtr.Zero)
                id_shouldStartLatency = JNIEnv.GetMethodID (class_ref, "shouldStartLatency", "()Z");
            try {

                // Exact ImLatent uses virtual dispatch. Subclasses call the Java implementation of
                // this class nonvirtually.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_shouldStartLatency);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldStartLatency", "()Z"));
            } finally {
            }
        }
    }
}
