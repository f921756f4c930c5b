/*
 * Wraps a Java object so managed code can read its int, string and boolean values and call its two
 * static methods. Each instance member follows one pattern: look up the Java method ID once and
 * cache it in a static field, then call through JNI on the wrapped Handle. The call is virtual
 * when the object is exactly this type, and nonvirtual against the class from class_ref when it is
 * a managed subclass. Each overridable member also has a cached delegate and an n_ callback, named
 * in its Register attribute, so Java calls can reach a managed override.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Noise
{
    /// <summary>
    /// Binds this type to the existing Java class of that name, and DoNotGenerateAcw stops a
    /// separate Java wrapper class being produced for it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/umeng/commonsdk/statistics/noise/ABTest", DoNotGenerateAcw=true)]
    public class ABTest : global::Java.Lang.Object
    {

        /// <summary>
        /// Java class reference filled in by FindClass on first use of class_ref. Until then it
        /// stays IntPtr.Zero.
        /// </summary>
        internal static   IntPtr java_class_handle;
        /// <summary>
        /// Only the first read does a class lookup, because FindClass stores the found reference
        /// through the ref argument and later reads reuse it. Every method ID lookup and static
        /// call in this class depends on this value.
        /// </summary>
        internal static   IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/umeng/commonsdk/statistics/noise/ABTest", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java class that nonvirtual calls target when the runtime type is a managed subclass
        /// rather than this exact type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Each member compares GetType() against this value to choose between a virtual and a
        /// nonvirtual Java call.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ABTest); }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java reference that already exists, as GetObject does in
        /// the callbacks and in GetService. transfer says whether this wrapper takes over ownership
        /// of that reference.
        /// </summary>
        protected ABTest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Delegate for the getGroup callback, created on first request and kept so it is built
        /// only once.
        /// </summary>
        static Delegate cb_getGroup;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on Group and reached only by that name. The runtime asks
        /// for it when a managed subclass overrides Group, so Java calls to getGroup can enter
        /// n_GetGroup.
        /// </summary>
        static Delegate GetGetGroupHandler ()
        {
            if (cb_getGroup == null)
                cb_getGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetGroup);
            return cb_getGroup;
        }

        /// <summary>
        /// Entry point when Java calls getGroup on an object backed by a managed subclass. The
        /// handle belongs to the calling Java frame, so DoNotTransfer leaves it alone. Reading the
        /// virtual Group then runs the managed override.
        /// </summary>
        static int n_GetGroup (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Group;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for getGroup with signature "()I". It stays zero until the first read of
        /// Group.
        /// </summary>
        static IntPtr id_getGroup;
        /// <summary>
        /// Int result of the Java getGroup method on this object.
        /// </summary>
        public virtual unsafe int Group {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='getGroup' and count(parameter)=0]"
            [Register ("getGroup", "()I", "GetGetGroupHandler")]
            get {
                // Looks up the ID once, then reuses it for every later read on any instance.
                if (id_getGroup == IntPtr.Zero)
                    id_getGroup = JNIEnv.GetMethodID (class_ref, "getGroup", "()I");
                try {

                    // For an exact ABTest, the virtual call lets Java pick the implementation. For
                    // a subclass, the nonvirtual call runs this class's Java method directly, so
                    // it does not route back through the callback into the managed override. That
                    // nonvirtual lookup is repeated on every call rather than cached.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getGroup);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroup", "()I"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getGroupInfo callback, built on first request.
        /// </summary>
        static Delegate cb_getGroupInfo;
#pragma warning disable 0169
        /// <summary>
        /// Reached only by name through the Register attribute on GroupInfo.
        /// </summary>
        static Delegate GetGetGroupInfoHandler ()
        {
            if (cb_getGroupInfo == null)
                cb_getGroupInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGroupInfo);
            return cb_getGroupInfo;
        }

        /// <summary>
        /// Java expects a jstring back, so the managed string from GroupInfo is turned into a new
        /// Java string and its handle is returned to the caller.
        /// </summary>
        static IntPtr n_GetGroupInfo (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.GroupInfo);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getGroupInfo with signature "()Ljava/lang/String;", looked up lazily.
        /// </summary>
        static IntPtr id_getGroupInfo;
        /// <summary>
        /// String result of the Java getGroupInfo method.
        /// </summary>
        public virtual unsafe string GroupInfo {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='getGroupInfo' and count(parameter)=0]"
            [Register ("getGroupInfo", "()Ljava/lang/String;", "GetGetGroupInfoHandler")]
            get {
                if (id_getGroupInfo == IntPtr.Zero)
                    id_getGroupInfo = JNIEnv.GetMethodID (class_ref, "getGroupInfo", "()Ljava/lang/String;");
                try {

                    // GetString with TransferLocalRef converts the returned Java string and
                    // releases its local reference, so repeated reads do not pile up references. A
                    // null Java string comes back as null.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getGroupInfo), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroupInfo", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the isInTest callback.
        /// </summary>
        static Delegate cb_isInTest;
#pragma warning disable 0169
        static Delegate GetIsInTestHandler ()
        {
            if (cb_isInTest == null)
                cb_isInTest = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInTest);
            return cb_isInTest;
        }

        /// <summary>
        /// Called from Java for managed subclasses, and hands back the override's boolean as the
        /// jboolean result.
        /// </summary>
        static bool n_IsInTest (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsInTest;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for isInTest with signature "()Z".
        /// </summary>
        static IntPtr id_isInTest;
        /// <summary>
        /// Boolean result of the Java isInTest method.
        /// </summary>
        public virtual unsafe bool IsInTest {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='isInTest' and count(parameter)=0]"
            [Register ("isInTest", "()Z", "GetIsInTestHandler")]
            get {
                if (id_isInTest == IntPtr.Zero)
                    id_isInTest = JNIEnv.GetMethodID (class_ref, "isInTest", "()Z");
                try {

                    // Same virtual or nonvirtual choice as Group, using the boolean JNI calls.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod  (Handle, id_isInTest);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInTest", "()Z"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getTestInterval callback.
        /// </summary>
        static Delegate cb_getTestInterval;
#pragma warning disable 0169
        static Delegate GetGetTestIntervalHandler ()
        {
            if (cb_getTestInterval == null)
                cb_getTestInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTestInterval);
            return cb_getTestInterval;
        }

        /// <summary>
        /// Routes a Java getTestInterval call on a managed subclass to the TestInterval override.
        /// </summary>
        static int n_GetTestInterval (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TestInterval;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getTestInterval with signature "()I".
        /// </summary>
        static IntPtr id_getTestInterval;
        /// <summary>
        /// Int result of the Java getTestInterval method. Units and range are whatever the Java
        /// side returns.
        /// </summary>
        public virtual unsafe int TestInterval {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='getTestInterval' and count(parameter)=0]"
            [Register ("getTestInterval", "()I", "GetGetTestIntervalHandler")]
            get {
                if (id_getTestInterval == IntPtr.Zero)
                    id_getTestInterval = JNIEnv.GetMethodID (class_ref, "getTestInterval", "()I");
                try {

                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getTestInterval);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTestInterval", "()I"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getTestName callback.
        /// </summary>
        static Delegate cb_getTestName;
#pragma warning disable 0169
        static Delegate GetGetTestNameHandler ()
        {
            if (cb_getTestName == null)
                cb_getTestName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTestName);
            return cb_getTestName;
        }

        /// <summary>
        /// Turns the managed TestName into a new Java string handle for the Java caller.
        /// </summary>
        static IntPtr n_GetTestName (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.TestName);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getTestName, returning java.lang.String.
        /// </summary>
        static IntPtr id_getTestName;
        public virtual unsafe string TestName {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='getTestName' and count(parameter)=0]"
            [Register ("getTestName", "()Ljava/lang/String;", "GetGetTestNameHandler")]
            get {
                if (id_getTestName == IntPtr.Zero)
                    id_getTestName = JNIEnv.GetMethodID (class_ref, "getTestName", "()Ljava/lang/String;");
                try {

                    // The returned local reference is handed to GetString and released after
                    // conversion.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTestName), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTestName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getTestPolicy callback.
        /// </summary>
        static Delegate cb_getTestPolicy;
#pragma warning disable 0169
        static Delegate GetGetTestPolicyHandler ()
        {
            if (cb_getTestPolicy == null)
                cb_getTestPolicy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTestPolicy);
            return cb_getTestPolicy;
        }

        /// <summary>
        /// Routes Java getTestPolicy calls on a managed subclass to the TestPolicy override.
        /// </summary>
        static int n_GetTestPolicy (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TestPolicy;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getTestPolicy with signature "()I".
        /// </summary>
        static IntPtr id_getTestPolicy;
        public virtual unsafe int TestPolicy {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='getTestPolicy' and count(parameter)=0]"
            [Register ("getTestPolicy", "()I", "GetGetTestPolicyHandler")]
            get {
                if (id_getTestPolicy == IntPtr.Zero)
                    id_getTestPolicy = JNIEnv.GetMethodID (class_ref, "getTestPolicy", "()I");
                try {

                    // Int result of getTestPolicy, chosen virtually or nonvirtually like the other
                    // getters.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod  (Handle, id_getTestPolicy);
                    else
                        return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTestPolicy", "()I"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Static method ID for getService(Context), looked up on first call.
        /// </summary>
        static IntPtr id_getService_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='getService' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("getService", "(Landroid/content/Context;)Lcom/umeng/commonsdk/statistics/noise/ABTest;", "")]
        public static unsafe global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest GetService (global::Android.Content.Context p0)
        {
            // Static methods have no override to guard against, so this method makes no
            // ThresholdType check and has no callback.
            if (id_getService_Landroid_content_Context_ == IntPtr.Zero)
                id_getService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getService", "(Landroid/content/Context;)Lcom/umeng/commonsdk/statistics/noise/ABTest;");
            try {
                // Stack space for the one JNI argument. It is freed when the method returns.
                JValue* __args = stackalloc JValue [1];
                // Passes the Java handle behind the Context.
                __args [0] = new JValue (p0);
                // TransferLocalRef lets the wrapper take ownership of the local reference returned
                // by Java. A null Java result gives a null ABTest.
                global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __ret = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getService_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for the onExperimentChanged callback.
        /// </summary>
        static Delegate cb_onExperimentChanged_Ljava_lang_String_I;
#pragma warning disable 0169
        /// <summary>
        /// Built once from an Action, because the Java method returns void.
        /// </summary>
        static Delegate GetOnExperimentChanged_Ljava_lang_String_IHandler ()
        {
            if (cb_onExperimentChanged_Ljava_lang_String_I == null)
                cb_onExperimentChanged_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnExperimentChanged_Ljava_lang_String_I);
            return cb_onExperimentChanged_Ljava_lang_String_I;
        }

        /// <summary>
        /// Called from Java with a string handle and an int. The string belongs to the Java caller,
        /// so it is converted with DoNotTransfer and not released here. The virtual call then runs
        /// any managed override.
        /// </summary>
        static void n_OnExperimentChanged_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Commonsdk.Statistics.Noise.ABTest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnExperimentChanged (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onExperimentChanged with signature "(Ljava/lang/String;I)V".
        /// </summary>
        static IntPtr id_onExperimentChanged_Ljava_lang_String_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='onExperimentChanged' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register ("onExperimentChanged", "(Ljava/lang/String;I)V", "GetOnExperimentChanged_Ljava_lang_String_IHandler")]
        public virtual unsafe void OnExperimentChanged (string p0, int p1)
        {
            // Java method lookup happens once, before the string argument is created.
            if (id_onExperimentChanged_Ljava_lang_String_I == IntPtr.Zero)
                id_onExperimentChanged_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onExperimentChanged", "(Ljava/lang/String;I)V");
            // Creates a Java local reference for the string. It is made before the try so the
            // finally can always release it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // Two slots, in the Java order: the string first, then the int.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (p1);
                // A managed subclass takes the nonvirtual path so its own override is not
                // re-entered through the callback.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onExperimentChanged_Ljava_lang_String_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onExperimentChanged", "(Ljava/lang/String;I)V"), __args);
            } finally {
                // Runs even if the Java call throws, so the string's local reference never leaks.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Static method ID for validate(String), returning boolean.
        /// </summary>
        static IntPtr id_validate_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.noise']/class[@name='ABTest']/method[@name='validate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("validate", "(Ljava/lang/String;)Z", "")]
        public static unsafe bool Validate (string p0)
        {
            // Looked up once on first call, then reused.
            if (id_validate_Ljava_lang_String_ == IntPtr.Zero)
                id_validate_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "validate", "(Ljava/lang/String;)Z");
            // Converts the managed string into a Java local reference, which the finally below
            // releases.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // Static call: the boolean comes straight from Java with no virtual dispatch.
                var __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_validate_Ljava_lang_String_, __args);
                return __ret;
            } finally {
                // Frees the string reference whether or not validate threw.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }
    }
}
