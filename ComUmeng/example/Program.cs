// Uses the analytics binding as an app would; every value printed comes back through the binding's JNI calls.
using System;
using System.Collections;
using Android.App;
using Com.Umeng.Analytics;
using Com.Umeng.Commonsdk.Statistics.Internal;
using Com.Umeng.Commonsdk.Statistics.Noise;
using Com.Umeng.Commonsdk.Statistics.Proto;
using Org.Json;

// The context is created on first access and cached, so the services and tracer below all receive
// the same context object.
var context = Application.Context;

// Two requests, one succeeding and one failing; the counters are saved and read back.
StatTracer tracer = StatTracer.GetInstance(context);
tracer.OnRequestStart();
tracer.OnRequestEnd();
tracer.OnRequestSucceed(true);
tracer.LogRequestStart();
tracer.LogRequestEnd();
tracer.LogFailedRequest();
// SaveSate, spelled as the binding names it, writes the counters; the values printed next come
// from the instance that GetInstance returns after the save.
tracer.SaveSate();
StatTracer saved = StatTracer.GetInstance(context);
Console.WriteLine($"requests saved: {saved.MSuccessfulRequest} succeeded, {saved.MFailedRequest} failed, first activated at {saved.FirstActivateTime}, last latency {saved.LastRequestLatency} ms");

Defcon defcon = Defcon.GetService(context);
defcon.Level = 2;
Console.WriteLine($"defcon level {defcon.Level}: open {defcon.IsOpen}, request interval {defcon.ReqInterval} ms, retry interval {defcon.RetryInterval} ms");
// ImLatent is handed the tracer that was read back after the save.
ImLatent latent = ImLatent.GetService(context, saved);
Console.WriteLine($"latency needed: {latent.ShouldStartLatency()}, wait {latent.DelayTime} ms, active {latent.IsLatentActivite}");
latent.LatentDeactivite();
// Resetting to 0 means level 2 holds only for the reads in between.
defcon.Level = 0;

ABTest test = ABTest.GetService(context);
Console.WriteLine($"experiment \"home|1|3600\" valid: {ABTest.Validate("home|1|3600")}, \"home\" valid: {ABTest.Validate("home")}");
test.OnExperimentChanged("home|1|3600", 2);
Console.WriteLine($"in test: {test.IsInTest}, {test.TestName} group {test.Group} ({test.GroupInfo}), policy {test.TestPolicy}, interval {test.TestInterval}");

// SetMsg returns the Response, so creating it and setting the message fit in one expression.
Response response = new Response(200).SetMsg("ok");
Response copy = response.DeepCopy();
// Only the original is cleared, so printing the copy afterwards shows whether DeepCopy produced an
// independent object.
response.Clear();
Console.WriteLine($"response copy: {copy} (code {copy.Resp_code}, msg set {copy.IsSetMsg}); original after clear: {response}");
// Java exceptions reach managed code as Java.Lang.Throwable, whose message begins with the Java
// class name.
try
{
    response.Validate();
}
catch (Java.Lang.Throwable e)
{
    Console.WriteLine("validate: " + e.Message);
}
// MetaDataMap enumerates as a non-generic dictionary, so each item is a DictionaryEntry.
foreach (DictionaryEntry field in Response.MetaDataMap)
    Console.WriteLine($"  field {field.Key}: {field.Value}");

CoreProtocol protocol = CoreProtocol.GetInstance(context);
var opened = new JSONObject("{\"event\":\"app_open\"}");
// The first JSONObject is kept in a variable so that the same Java object can later be passed to
// RemoveCacheData.
protocol.WorkEvent(opened, 1);
protocol.WorkEvent(new JSONObject("{\"event\":\"pay\",\"amount\":6}"), 2);
protocol.RemoveCacheData(opened);
// The report time is passed as Unix milliseconds in UTC.
Console.WriteLine("report: " + protocol.SetupReportData(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()));

// Java's deepCopy reads getMsg with a virtual call, so the managed override below answers it.
var tagged = new TaggedResponse();
// SetResp_code returns the response, which allows SetMsg to be chained after it.
tagged.SetResp_code(201).SetMsg("created");
Console.WriteLine("copy of a managed subclass: " + tagged.DeepCopy().Msg);

class TaggedResponse : Response
{
    /// <summary>
    /// Prefixes whatever the base getter returns, so the message DeepCopy reads here is "[tagged]
    /// created".
    /// </summary>
    public override string Msg => "[tagged] " + base.Msg;
}
