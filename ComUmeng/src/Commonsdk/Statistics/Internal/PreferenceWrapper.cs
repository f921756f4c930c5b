/*
 * Exposes two static Java factory methods to managed code, each returning a SharedPreferences
 * object as ISharedPreferences. One takes only a Context; the other takes a Context and a string.
 * The Java class reference is looked up on the first use of class_ref and then reused from
 * java_class_handle. Each method caches its static method ID on its first call and hands the
 * returned local reference to the managed wrapper with TransferLocalRef, so the wrapper owns and
 * releases it.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Commonsdk.Statistics.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='PreferenceWrapper']"
	[global::Android.Runtime.Register ("com/umeng/commonsdk/statistics/internal/PreferenceWrapper", DoNotGenerateAcw=true)]
	public class PreferenceWrapper : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle through the ref on the first call and returns the
		/// stored handle on later calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/commonsdk/statistics/internal/PreferenceWrapper", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PreferenceWrapper); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance. No other constructor is declared,
		/// so managed code cannot create one directly.
		/// </summary>
		protected PreferenceWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getDefault_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='PreferenceWrapper']/method[@name='getDefault' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getDefault", "(Landroid/content/Context;)Landroid/content/SharedPreferences;", "")]
		public static unsafe global::Android.Content.ISharedPreferences GetDefault (global::Android.Content.Context p0)
		{
			// The ID comes from class_ref, so the first call here also triggers the class lookup.
			if (id_getDefault_Landroid_content_Context_ == IntPtr.Zero)
				id_getDefault_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getDefault", "(Landroid/content/Context;)Landroid/content/SharedPreferences;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				var __rm = JNIEnv.CallStaticObjectMethod (class_ref, id_getDefault_Landroid_content_Context_, __args);
				// TransferLocalRef gives the returned local reference to the wrapper, which is why
				// no DeleteLocalRef follows.
				return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (__rm, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_getInstance_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.commonsdk.statistics.internal']/class[@name='PreferenceWrapper']/method[@name='getInstance' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;)Landroid/content/SharedPreferences;", "")]
		public static unsafe global::Android.Content.ISharedPreferences GetInstance (global::Android.Content.Context p0, string p1)
		{
			if (id_getInstance_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;Ljava/lang/String;)Landroid/content/SharedPreferences;");
			// The string becomes a new local reference before the try block, so the finally block
			// can delete it even if the Java call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				var __rm = JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance_Landroid_content_Context_Ljava_lang_String_, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (__rm, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
