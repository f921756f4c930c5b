// Stand-in for Xamarin.Android's runtime (Mono.Android, a workload no registry serves): just the members the
// analytics binding calls, carried out over the in-process Java VM of Vm/JavaVM.cs.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Jvm;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public interface IJavaObject
    {
        IntPtr Handle { get; }
    }

    /// <summary>Names the Java class, method or field a managed member binds, and the handler for overrides.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>JNI's jvalue: one argument of a call.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal IntPtr l;

        public JValue(bool value) : this() => z = value;
        public JValue(int value) : this() => i = value;
        public JValue(long value) : this() => j = value;
        public JValue(IntPtr value) : this() => l = value;
        public JValue(IJavaObject value) : this() => l = value?.Handle ?? IntPtr.Zero;
    }

    public static class JNINativeWrapper
    {
        /// <summary>The delegate Java calls for a native method.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static unsafe class JNIEnv
    {
        /// <summary>A global reference to the class.</summary>
        public static IntPtr FindClass(string classname) => JavaVM.NewRef(JavaVM.FindClass(classname));

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        static JavaClass Class(IntPtr jclass) => (JavaClass)JavaVM.Resolve(jclass);

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JavaVM.MethodId(Class(kls), name, signature, false);
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string sig) => JavaVM.MethodId(Class(jclass), name, sig, true);
        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => JavaVM.FieldId(Class(jclass), name, sig, false);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => JavaVM.FieldId(Class(jclass), name, sig, true);

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => JavaVM.Call(jobject, IntPtr.Zero, jmethod, null);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVM.Call(jobject, IntPtr.Zero, jmethod, parms);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool)JavaVM.Call(jobject, IntPtr.Zero, jmethod, null);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int)JavaVM.Call(jobject, IntPtr.Zero, jmethod, null);
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) => (long)JavaVM.Call(jobject, IntPtr.Zero, jmethod, null);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaVM.NewRef(JavaVM.Call(jobject, IntPtr.Zero, jmethod, null));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVM.NewRef(JavaVM.Call(jobject, IntPtr.Zero, jmethod, parms));

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => JavaVM.Call(jobject, jclass, jmethod, null);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVM.Call(jobject, jclass, jmethod, parms);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (bool)JavaVM.Call(jobject, jclass, jmethod, null);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (int)JavaVM.Call(jobject, jclass, jmethod, null);
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (long)JavaVM.Call(jobject, jclass, jmethod, null);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => JavaVM.NewRef(JavaVM.Call(jobject, jclass, jmethod, null));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVM.NewRef(JavaVM.Call(jobject, jclass, jmethod, parms));

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => JavaVM.NewRef(JavaVM.Call(IntPtr.Zero, jclass, jmethod, parms));
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool)JavaVM.Call(IntPtr.Zero, jclass, jmethod, parms);

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => (int)JavaVM.Field(jfieldID).GetValue(JavaVM.Resolve(jobject));
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) => (long)JavaVM.Field(jfieldID).GetValue(JavaVM.Resolve(jobject));
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => JavaVM.Field(jfieldID).SetValue(JavaVM.Resolve(jobject), val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) => JavaVM.Field(jfieldID).SetValue(JavaVM.Resolve(jobject), val);
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => JavaVM.NewRef(JavaVM.Field(jfieldID).GetValue(null));

        public static IntPtr NewString(string text) => JavaVM.NewRef(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = (string)JavaVM.Resolve(value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(value);
            return text;
        }

        public static IntPtr NewGlobalRef(IntPtr jobject) => JavaVM.NewRef(JavaVM.Resolve(jobject));
        public static void DeleteGlobalRef(IntPtr jobject) => JavaVM.DeleteRef(jobject);
        public static void DeleteLocalRef(IntPtr jobject) => JavaVM.DeleteRef(jobject);
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : JavaVM.NewRef(JavaVM.Resolve(value.Handle));

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaVM.ClassOf(JavaVM.Resolve(obj)).IsAssignableTo(Class(clazz));
        public static IntPtr GetObjectClass(IntPtr jobject) => JavaVM.NewRef(JavaVM.ClassOf(JavaVM.Resolve(jobject)));
        public static string GetClassNameFromInstance(IntPtr jobject) => JavaVM.ClassOf(JavaVM.Resolve(jobject)).Name.Replace('/', '.');

        /// <summary>Allocates an object of the class; FinishCreateInstance runs its constructor.</summary>
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) => JavaVM.NewRef(JavaVM.Allocate(Class(jclass)));
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => StartCreateInstance(jclass, constructorId);
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) => JavaVM.Call(instance, jclass, constructorId, null);
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => JavaVM.Call(instance, jclass, constructorId, constructorParameters);

        /// <summary>Allocates an object of the Java class made for a managed subclass.</summary>
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) => JavaVM.NewRef(JavaVM.Allocate(JavaVM.ClassForManagedType(type)));
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) => StartCreateInstance(type, jniCtorSignature);
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature) => FinishCreateInstance(instance, jniCtorSignature, null);

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
        {
            IntPtr jclass = GetObjectClass(instance);
            try
            {
                JavaVM.Call(instance, jclass, GetMethodID(jclass, "<init>", jniCtorSignature), constructorParameters);
            }
            finally
            {
                DeleteLocalRef(jclass);
            }
        }
    }

    /// <summary>A read-only managed view of a Java map.</summary>
    public class JavaDictionary : Java.Lang.Object, IDictionary
    {
        JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : new JavaDictionary(handle, transfer);

        Hashtable Entries()
        {
            var entries = new Hashtable();
            foreach (var entry in ((Jvm.Classes.HashMap)JavaVM.Resolve(Handle)).Entries)
                entries[Managed(entry.Key)] = Managed(entry.Value);
            return entries;
        }

        static object Managed(object value) => value is string || value == null ? value : GetObject<Java.Lang.Object>(JavaVM.NewRef(value), JniHandleOwnership.TransferLocalRef);

        public object this[object key]
        {
            get => Entries()[key];
            set => throw new NotSupportedException("read-only view of a Java map");
        }

        public ICollection Keys => Entries().Keys;
        public ICollection Values => Entries().Values;
        public int Count => Entries().Count;
        public bool IsReadOnly => true;
        public bool IsFixedSize => true;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public bool Contains(object key) => Entries().Contains(key);
        public IDictionaryEnumerator GetEnumerator() => Entries().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void CopyTo(Array array, int index) => Entries().CopyTo(array, index);
        public void Add(object key, object value) => throw new NotSupportedException("read-only view of a Java map");
        public void Clear() => throw new NotSupportedException("read-only view of a Java map");
        public void Remove(object key) => throw new NotSupportedException("read-only view of a Java map");
    }
}
