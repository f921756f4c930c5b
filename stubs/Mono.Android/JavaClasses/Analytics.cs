// Stand-in Java classes of the analytics SDK (com/umeng/..., which cannot be had): only the members the
// binding names, each doing what its name says with state of its own. Nothing here is the SDK's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Jvm.Classes
{
    /// <summary>Collects events and builds the report of them; one instance per app.</summary>
    [JavaClass("com/umeng/analytics/CoreProtocol")]
    class CoreProtocol : JavaObject
    {
        static CoreProtocol instance;
        readonly List<JsonObject> events = new List<JsonObject>();
        int sequence;

        CoreProtocol() { }

        public static CoreProtocol getInstance(Context context)
        {
            lock (typeof(CoreProtocol))
                return instance ?? (instance = new CoreProtocol());
        }

        /// <summary>Records an event of the given type.</summary>
        public void workEvent(object content, int type)
        {
            lock (events)
                events.Add(new JsonObject { ["seq"] = ++sequence, ["type"] = type, ["content"] = Content(content) });
        }

        /// <summary>The report of the recorded events, made at the given time (ms).</summary>
        public JSONObject setupReportData(long time)
        {
            lock (events)
                return new JSONObject(new JsonObject { ["time"] = time, ["count"] = events.Count, ["events"] = new JsonArray(events.Select(e => e.DeepClone()).ToArray()) });
        }

        /// <summary>Drops the first recorded event with this content.</summary>
        public void removeCacheData(object content)
        {
            string text = Content(content)?.ToJsonString();
            lock (events)
            {
                JsonObject found = events.FirstOrDefault(e => e["content"]?.ToJsonString() == text);
                if (found != null)
                    events.Remove(found);
            }
        }

        static JsonNode Content(object content) => content is JSONObject json ? json.Json.DeepClone() : content == null ? null : JsonValue.Create(JavaVM.ToJavaString(content));
    }

    /// <summary>Named shared preferences of the app.</summary>
    [JavaClass("com/umeng/commonsdk/statistics/internal/PreferenceWrapper")]
    class PreferenceWrapper : JavaObject
    {
        PreferenceWrapper() { }

        public static SharedPreferences getDefault(Context context) => getInstance(context, "analytics_default");

        public static SharedPreferences getInstance(Context context, string name) => context.getSharedPreferences(name, 0);
    }

    [JavaClass("com/umeng/commonsdk/statistics/internal/UMImprintChangeCallback")]
    interface UMImprintChangeCallback
    {
        void onImprintValueChanged(string key, string value);
    }

    /// <summary>Counts requests and their latency; saveSate keeps the counts in the default preferences.</summary>
    [JavaClass("com/umeng/commonsdk/statistics/internal/StatTracer")]
    class StatTracer : JavaObject
    {
        public int mFailedRequest;
        public int mSuccessfulRequest;
        public long mLastSuccessfulRequestTime;
        long firstActivateTime, lastReqTime, requestStart;
        int lastRequestLatency;
        readonly SharedPreferencesImpl preferences;

        StatTracer(Context context)
        {
            preferences = (SharedPreferencesImpl)PreferenceWrapper.getDefault(context);
            mFailedRequest = (int)preferences.Get("failed_requests", 0);
            mSuccessfulRequest = (int)preferences.Get("successful_request", 0);
            mLastSuccessfulRequestTime = preferences.Get("last_request_time", 0);
            firstActivateTime = preferences.Get("first_activate_time", 0);
            lastReqTime = preferences.Get("last_req", 0);
            lastRequestLatency = (int)preferences.Get("last_request_spent_ms", 0);
        }

        /// <summary>A tracer with the counts last saved.</summary>
        public static StatTracer getInstance(Context context) => new StatTracer(context);

        static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public long getFirstActivateTime() => firstActivateTime;
        public bool isFirstRequest() => mSuccessfulRequest == 0 && mFailedRequest == 0;
        public long getLastReqTime() => lastReqTime;
        public int getLastRequestLatency() => lastRequestLatency;

        public void logRequestStart() => requestStart = Now;

        public void logRequestEnd()
        {
            lastReqTime = Now;
            lastRequestLatency = requestStart == 0 ? 0 : (int)(lastReqTime - requestStart);
        }

        /// <summary>first: the request that activated the app, whose time is kept once.</summary>
        public void logSuccessfulRequest(bool first)
        {
            mSuccessfulRequest++;
            mLastSuccessfulRequestTime = Now;
            if (first && firstActivateTime == 0)
                firstActivateTime = mLastSuccessfulRequestTime;
        }

        public void logFailedRequest() => mFailedRequest++;

        public void onRequestStart() => logRequestStart();
        public void onRequestEnd() => logRequestEnd();
        public void onRequestSucceed(bool first) => logSuccessfulRequest(first);
        public void onRequestFailed() => logFailedRequest();

        public void saveSate()
        {
            preferences.Put("failed_requests", mFailedRequest);
            preferences.Put("successful_request", mSuccessfulRequest);
            preferences.Put("last_request_time", mLastSuccessfulRequestTime);
            preferences.Put("first_activate_time", firstActivateTime);
            preferences.Put("last_req", lastReqTime);
            preferences.Put("last_request_spent_ms", lastRequestLatency);
            preferences.Commit();
        }
    }

    /// <summary>Throttling level 0 (off) to 3; the intervals between requests grow with the level.</summary>
    [JavaClass("com/umeng/commonsdk/statistics/noise/Defcon")]
    class Defcon : JavaObject
    {
        const long Hour = 3600 * 1000;
        static readonly long[] RequestIntervals = { 0, 4 * Hour, 8 * Hour, 24 * Hour };
        static readonly long[] RetryIntervals = { 0, 1 * Hour, 2 * Hour, 4 * Hour };
        static Defcon instance;
        int level;

        Defcon() { }

        public static Defcon getService(Context context)
        {
            lock (typeof(Defcon))
                return instance ?? (instance = new Defcon());
        }

        public int getLevel() => level;

        /// <summary>A level outside 0 to 3 leaves the level as it is.</summary>
        public void setLevel(int value)
        {
            if (value >= 0 && value < RequestIntervals.Length)
                level = value;
        }

        public bool isOpen() => level > 0;
        public long getReqInterval() => RequestIntervals[level];
        public long getRetryInterval() => RetryIntervals[level];
    }

    /// <summary>Decides whether the next request waits: only under Defcon, until its interval since the last request passed.</summary>
    [JavaClass("com/umeng/commonsdk/statistics/noise/ImLatent")]
    class ImLatent : JavaObject
    {
        readonly StatTracer tracer;
        readonly Defcon defcon;
        bool active;
        long delay;

        ImLatent(Context context, StatTracer tracer)
        {
            this.tracer = tracer;
            defcon = Defcon.getService(context);
        }

        public static ImLatent getService(Context context, StatTracer tracer) => new ImLatent(context, tracer);

        public bool shouldStartLatency()
        {
            if (tracer.isFirstRequest() || !defcon.isOpen() || getElapsedTime() >= defcon.getReqInterval())
                return false;
            delay = defcon.getReqInterval() - getElapsedTime();
            active = true;
            return true;
        }

        public long getDelayTime() => delay;

        /// <summary>Time since the last request ended.</summary>
        public long getElapsedTime() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - tracer.getLastReqTime();

        public bool isLatentActivite() => active;

        public void latentDeactivite()
        {
            active = false;
            delay = 0;
        }
    }

    /// <summary>The running experiment; an experiment string is "name|policy|interval".</summary>
    [JavaClass("com/umeng/commonsdk/statistics/noise/ABTest")]
    class ABTest : JavaObject
    {
        static ABTest instance;
        string testName;
        int group, policy, interval;
        bool inTest;

        ABTest() { }

        public static ABTest getService(Context context)
        {
            lock (typeof(ABTest))
                return instance ?? (instance = new ABTest());
        }

        /// <summary>A name, a policy of 0 or more and an interval above 0.</summary>
        public static bool validate(string experiment) => Parse(experiment) != null;

        static (string, int, int)? Parse(string experiment)
        {
            string[] parts = experiment?.Split('|');
            if (parts?.Length != 3 || parts[0].Length == 0 || !int.TryParse(parts[1], out int policy) || policy < 0 || !int.TryParse(parts[2], out int interval) || interval <= 0)
                return null;
            return (parts[0], policy, interval);
        }

        /// <summary>The user joins the experiment in the given group; an invalid experiment ends the test.</summary>
        public void onExperimentChanged(string experiment, int group)
        {
            var parsed = Parse(experiment);
            inTest = parsed != null;
            if (parsed != null)
                (testName, policy, interval, this.group) = (parsed.Value.Item1, parsed.Value.Item2, parsed.Value.Item3, group);
        }

        public int getGroup() => inTest ? group : 0;
        public string getGroupInfo() => inTest ? testName + ":" + group : null;
        public bool isInTest() => inTest;
        public int getTestInterval() => inTest ? interval : 0;
        public string getTestName() => inTest ? testName : null;
        public int getTestPolicy() => inTest ? policy : 0;
    }

    /// <summary>A report's response: resp_code is required, msg and imprint optional.</summary>
    [JavaClass("com/umeng/commonsdk/statistics/proto/Response")]
    class Response : JavaObject
    {
        public static Map metaDataMap = MetaData();
        public int resp_code;
        string msg;
        bool respCodeSet, imprintSet;

        static HashMap MetaData()
        {
            var map = new HashMap();
            map.Entries["resp_code"] = "REQUIRED";
            map.Entries["msg"] = "OPTIONAL";
            map.Entries["imprint"] = "OPTIONAL";
            return map;
        }

        public Response() { }

        public Response(int resp_code) => setResp_code(resp_code);

        /// <summary>Copies through Java virtual calls, so a managed subclass's overrides are what is copied.</summary>
        public Response(Response other)
        {
            if ((bool)other.Virtual("isSetResp_code", "()Z"))
                setResp_code((int)other.Virtual("getResp_code", "()I"));
            msg = (string)other.Virtual("getMsg", "()Ljava/lang/String;");
            imprintSet = (bool)other.Virtual("isSetImprint", "()Z");
        }

        public bool isSetImprint() => imprintSet;
        public bool isSetMsg() => msg != null;
        public bool isSetResp_code() => respCodeSet;
        public string getMsg() => msg;
        public int getResp_code() => resp_code;

        public void clear()
        {
            resp_code = 0;
            msg = null;
            respCodeSet = imprintSet = false;
        }

        public Response deepCopy() => new Response(this);

        public void setImprintIsSet(bool value) => imprintSet = value;

        public Response setMsg(string value)
        {
            msg = value;
            return this;
        }

        public void setMsgIsSet(bool value)
        {
            if (!value)
                msg = null;
        }

        public Response setResp_code(int value)
        {
            resp_code = value;
            respCodeSet = true;
            return this;
        }

        public void setResp_codeIsSet(bool value) => respCodeSet = value;
        public void unsetImprint() => imprintSet = false;
        public void unsetMsg() => msg = null;
        public void unsetResp_code() => respCodeSet = false;

        /// <summary>Throws when a field metaDataMap marks required is not set.</summary>
        public void validate()
        {
            foreach (var field in ((HashMap)metaDataMap).Entries)
            {
                if ((string)field.Value == "REQUIRED" && !(bool)Virtual("isSet" + char.ToUpper(((string)field.Key)[0]) + ((string)field.Key).Substring(1), "()Z"))
                    throw new Java.Lang.Throwable($"org.apache.thrift.protocol.TProtocolException: Required field '{field.Key}' was not present! Struct: {toString()}");
            }
        }

        public override string toString() => $"Response(resp_code:{resp_code}, msg:{msg ?? "null"}{(imprintSet ? ", imprint:set" : "")})";
    }
}
