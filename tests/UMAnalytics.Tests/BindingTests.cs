/*
 * Exercises the Android analytics binding from C#: the event cache of CoreProtocol, StatTracer's
 * saved request counts, Defcon levels with ImLatent delays, ABTest experiments and the
 * Thrift-style Response with its set flags. Each class hands out one instance per app, so tests
 * run one at a time. AppData points ANDROID_APP_DATA at a new folder first, so preferences start
 * empty on each run. The last two tests check that Java-side copying reaches overrides in a C#
 * subclass and that a Java handle cast to a foreign interface is refused.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Runtime;
using Com.Umeng.Analytics;
using Com.Umeng.Commonsdk.Statistics.Internal;
using Com.Umeng.Commonsdk.Statistics.Noise;
using Com.Umeng.Commonsdk.Statistics.Proto;
using Org.Json;
using Xunit;

// The SDK keeps one CoreProtocol, Defcon and ABTest per app, and one file of preferences: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UMAnalytics.Tests
{
    /// <summary>
    /// As a module initializer, Fresh runs before any test code, so the folder, named by a new
    /// Guid, is set before the SDK first reads its preferences.
    /// </summary>
    static class AppData
    {
        /// <summary>Each run gets preferences of its own.</summary>
        [ModuleInitializer]
        internal static void Fresh() => Environment.SetEnvironmentVariable("ANDROID_APP_DATA", Path.Combine(Path.GetTempPath(), "umeng-tests", Guid.NewGuid().ToString("N")));
    }

    public class BindingTests
    {
        [Fact]
        public void CoreProtocolReportsTheEventsLeftAfterRemovingOne()
        {
            // GetInstance must return the same object on each call for one context.
            CoreProtocol protocol = CoreProtocol.GetInstance(Application.Context);
            Assert.Same(protocol, CoreProtocol.GetInstance(Application.Context));
            // Two events are cached with types 1 and 2, and open is then removed through an equal
            // JSON object, not the same instance.
            protocol.WorkEvent(new JSONObject("{\"e\":\"open\"}"), 1);
            protocol.WorkEvent(new JSONObject("{\"e\":\"pay\"}"), 2);
            protocol.RemoveCacheData(new JSONObject("{\"e\":\"open\"}"));

            // The report starts with the given time and lists only what is left. The "seq":2, pair
            // sits inside the event object, so it is removed before matching.
            string report = protocol.SetupReportData(42).ToString();
            Assert.StartsWith("{\"time\":42,", report);
            Assert.Contains("{\"type\":2,\"content\":{\"e\":\"pay\"}}", report.Replace("\"seq\":2,", ""));
            Assert.DoesNotContain("open", report);
            // Removing pay leaves the shared instance empty for later tests.
            protocol.RemoveCacheData(new JSONObject("{\"e\":\"pay\"}"));
        }

        [Fact]
        public void StatTracerCountsAreReadBackOnlyOnceSaved()
        {
            StatTracer tracer = StatTracer.GetInstance(Application.Context);
            // IsFirstRequest holds because the preferences start empty.
            Assert.True(tracer.IsFirstRequest);
            tracer.OnRequestStart();
            System.Threading.Thread.Sleep(20);
            tracer.OnRequestEnd();
            tracer.OnRequestSucceed(true);
            tracer.LogFailedRequest();
            // Counts change only in memory until SaveSate, so a fresh GetInstance still reads 0
            // successes.
            tracer.MFailedRequest += 1;
            Assert.Equal(0, StatTracer.GetInstance(Application.Context).MSuccessfulRequest);

            tracer.SaveSate();
            StatTracer saved = StatTracer.GetInstance(Application.Context);
            // After saving there is one success, two failures (LogFailedRequest plus the direct
            // increment) and no first request, and the latency covers the 20 ms sleep.
            Assert.Equal((1, 2, false), (saved.MSuccessfulRequest, saved.MFailedRequest, saved.IsFirstRequest));
            Assert.InRange(saved.LastRequestLatency, 20, 5000);
            Assert.Equal(saved.MLastSuccessfulRequestTime, saved.FirstActivateTime);
            // Saving writes analytics_default.json under shared_prefs, and GetDefault is the same
            // wrapper as the one named analytics_default.
            Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("ANDROID_APP_DATA"), "shared_prefs", "analytics_default.json")));
            Assert.Same(PreferenceWrapper.GetDefault(Application.Context), PreferenceWrapper.GetInstance(Application.Context, "analytics_default"));
            Assert.NotSame(PreferenceWrapper.GetDefault(Application.Context), PreferenceWrapper.GetInstance(Application.Context, "other"));
        }

        [Fact]
        public void DefconLevelSetsTheIntervalsAndImLatentWaitsOutTheRest()
        {
            StatTracer tracer = StatTracer.GetInstance(Application.Context);
            tracer.LogRequestStart();
            tracer.LogRequestEnd();
            tracer.LogSuccessfulRequest(false);
            Defcon defcon = Defcon.GetService(Application.Context);
            ImLatent latent = ImLatent.GetService(Application.Context, tracer);
            // Level 0 keeps latency from starting.
            defcon.Level = 0;
            Assert.False(latent.ShouldStartLatency());

            // Setting 7 after 3 leaves the level at 3, whose intervals are 86,400,000 ms to
            // request and 14,400,000 ms to retry.
            defcon.Level = 3;
            defcon.Level = 7;
            Assert.Equal((3, true, 24 * 3600000L, 4 * 3600000L), (defcon.Level, defcon.IsOpen, defcon.ReqInterval, defcon.RetryInterval));
            Assert.True(latent.ShouldStartLatency());
            Assert.True(latent.IsLatentActivite);
            // The delay plus the time already elapsed must add up to the request interval, within
            // a second.
            Assert.InRange(latent.DelayTime + latent.ElapsedTime, defcon.ReqInterval, defcon.ReqInterval + 1000);

            // Deactivating and then level 0 bring the delay back to 0.
            latent.LatentDeactivite();
            defcon.Level = 0;
            Assert.Equal((false, 0L), (latent.IsLatentActivite, latent.DelayTime));
        }

        [Fact]
        public void AbTestTakesOnlyAValidExperiment()
        {
            ABTest test = ABTest.GetService(Application.Context);
            // The experiment is name, policy and interval joined by '|', and group 2 gives
            // GroupInfo home:2.
            test.OnExperimentChanged("home|1|3600", 2);
            Assert.Equal((true, "home", 2, "home:2", 1, 3600), (test.IsInTest, test.TestName, test.Group, test.GroupInfo, test.TestPolicy, test.TestInterval));

            Assert.True(ABTest.Validate("home|0|1"));
            // Refused are null, empty, missing parts, an empty name, a non-numeric or negative
            // policy, interval 0 and a fourth part, while policy 0 with interval 1 passes.
            foreach (string bad in new[] { null, "", "home", "|1|3600", "home|x|3600", "home|-1|3600", "home|1|0", "home|1|3600|4" })
                Assert.False(ABTest.Validate(bad), bad);
            // An invalid string clears the running test rather than keeping home.
            test.OnExperimentChanged("home|1", 2);
            Assert.Equal((false, null, 0), (test.IsInTest, test.TestName, test.Group));
        }

        [Fact]
        public void ResponseCopiesClearsAndKeepsItsSetFlags()
        {
            Response response = new Response(200).SetMsg("ok");
            response.SetImprintIsSet(true);
            // Both copies are taken before Clear, so they keep the code, the message and the
            // imprint flag, while the original returns to 0, null and no flags set.
            Response copy = new Response(response);
            Response deep = response.DeepCopy();
            response.Clear();

            Assert.Equal((200, "ok", true, true), (copy.Resp_code, copy.Msg, copy.IsSetResp_code, copy.IsSetImprint));
            // ToString shows only that imprint is set, not its content.
            Assert.Equal("Response(resp_code:200, msg:ok, imprint:set)", deep.ToString());
            Assert.Equal((0, null, false, false, false), (response.RespCode, response.Msg, response.IsSetResp_code, response.IsSetMsg, response.IsSetImprint));

            copy.RespCode = 404;
            // The flags can be changed apart from the values, and setting RespCode still leaves
            // the new code readable.
            copy.SetMsgIsSet(false);
            copy.UnsetImprint();
            Assert.Equal((404, false, false), (copy.Resp_code, copy.IsSetMsg, copy.IsSetImprint));
            // MetaDataMap marks resp_code required and the other two fields optional.
            Assert.Equal(new Hashtable { { "resp_code", "REQUIRED" }, { "msg", "OPTIONAL" }, { "imprint", "OPTIONAL" } }, new Hashtable(Response.MetaDataMap));
        }

        /// <summary>
        /// Overrides Msg and Validate to see whether calls made through Java land in C#, with
        /// Validated counting the Validate calls.
        /// </summary>
        class TaggedResponse : Response
        {
            public int Validated;
            public override string Msg => "[tagged] " + base.Msg;
            public override void Validate()
            {
                Validated++;
                base.Validate();
            }
        }

        [Fact]
        public void JavaCallsReachTheOverridesOfAManagedSubclass()
        {
            var tagged = new TaggedResponse();
            tagged.SetResp_code(201).SetMsg("created");

            Assert.Equal("[tagged] created", tagged.Msg);
            // Both copies carry the prefixed text, so copying read Msg through the override.
            Assert.Equal("[tagged] created", tagged.DeepCopy().Msg);
            Assert.Equal("[tagged] created", new Response(tagged).Msg);
            tagged.Validate();
            Assert.Equal(1, tagged.Validated);
        }

        [Fact]
        public void MissingRequiredFieldAndForeignInterfaceHandleAreRefused()
        {
            Response response = new Response().SetMsg("no code");
            // A missing resp_code throws a Java Throwable carrying the Thrift TProtocolException,
            // and marking the field set, even at its default 0, lets Validate pass.
            var e = Assert.Throws<Java.Lang.Throwable>(() => response.Validate());
            Assert.StartsWith("org.apache.thrift.protocol.TProtocolException: Required field 'resp_code' was not present!", e.Message);
            response.SetResp_codeIsSet(true);
            response.Validate();

            // Wrapping the Response handle as IUMImprintChangeCallback throws an
            // InvalidCastException that names the Java class.
            var cast = Assert.Throws<InvalidCastException>(() => Java.Lang.Object.GetObject<IUMImprintChangeCallback>(response.Handle, JniHandleOwnership.DoNotTransfer));
            Assert.Contains("'com.umeng.commonsdk.statistics.proto.Response'", cast.Message);
        }
    }
}
