// Stand-in for Xamarin.Android's runtime (Mono.Android): the Java.*, Android.* and Org.Json types the analytics
// binding names, as managed peers of objects in the in-process Java VM of Vm/JavaVM.cs.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;
using Jvm;

namespace Java.Lang
{
    /// <summary>A managed peer of a Java object: it holds a global reference to it.</summary>
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IDisposable
    {
        static IntPtr class_ref;

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object", ref class_ref);
        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = transfer == JniHandleOwnership.TransferGlobalRef ? value : JNIEnv.NewGlobalRef(value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(value);
            JavaVM.SetPeer(JavaVM.Resolve(Handle), this);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

        /// <summary>
        /// The managed peer of the Java object, or a new wrapper of type T; for an interface, of the invoker
        /// its [Register] names. The invoker checks that the object implements the interface.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            if (JavaVM.PeerOf(JavaVM.Resolve(handle)) is T peer)
            {
                if (transfer == JniHandleOwnership.TransferLocalRef)
                    JNIEnv.DeleteLocalRef(handle);
                return peer;
            }
            Type type = typeof(T);
            if (type.IsInterface)
                type = type.Assembly.GetType(type.GetCustomAttribute<RegisterAttribute>().Connector, true);
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            try
            {
                return (T)constructor.Invoke(new object[] { handle, transfer });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Java's toString of the object.</summary>
        public override string ToString() => Handle == IntPtr.Zero ? base.ToString() : JavaVM.ToJavaString(JavaVM.Resolve(Handle));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Handle == IntPtr.Zero)
                return;
            JavaVM.RemovePeer(JavaVM.Resolve(Handle), this);
            JNIEnv.DeleteGlobalRef(Handle);
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>A Java exception thrown into managed code; the message starts with its Java class.</summary>
    public class Throwable : Exception
    {
        public Throwable(string message) : base(message) { }
    }

    [Register("java/lang/Cloneable", "", "")]
    public interface ICloneable : IJavaObject { }
}

namespace Java.IO
{
    [Register("java/io/Serializable", "", "")]
    public interface ISerializable : IJavaObject { }
}

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public class Context : Java.Lang.Object
    {
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
    public interface ISharedPreferences : IJavaObject, IDisposable { }

    class ISharedPreferencesInvoker : Java.Lang.Object, ISharedPreferences
    {
        public ISharedPreferencesInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Android.App
{
    public static class Application
    {
        static Content.Context context;

        /// <summary>
        /// The application's context; its files (shared preferences) live in the folder that the
        /// ANDROID_APP_DATA environment variable names, else in android-app-data under the temp folder.
        /// </summary>
        public static Content.Context Context
        {
            get
            {
                if (context == null)
                {
                    string folder = Environment.GetEnvironmentVariable("ANDROID_APP_DATA") ?? Path.Combine(Path.GetTempPath(), "android-app-data");
                    context = Java.Lang.Object.GetObject<Content.Context>(JavaVM.NewRef(new Jvm.Classes.Context(folder)), JniHandleOwnership.TransferLocalRef);
                }
                return context;
            }
        }
    }
}

namespace Org.Json
{
    [Register("org/json/JSONObject", DoNotGenerateAcw = true)]
    public class JSONObject : Java.Lang.Object
    {
        static IntPtr class_ref;
        static IntPtr id_ctor_Ljava_lang_String_;

        protected JSONObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Parses a JSON object text.</summary>
        public unsafe JSONObject(string json) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            IntPtr jclass = JNIEnv.FindClass("org/json/JSONObject", ref class_ref);
            if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(jclass, "<init>", "(Ljava/lang/String;)V");
            IntPtr native_json = JNIEnv.NewString(json);
            try
            {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_json);
                SetHandle(JNIEnv.StartCreateInstance(jclass, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, jclass, id_ctor_Ljava_lang_String_, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_json);
            }
        }

    }
}
