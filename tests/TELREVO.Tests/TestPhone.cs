using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using PhoneHost;
using Servers;
using Xunit;

// Xamarin.Forms keeps the platform, the services and the app in statics: one phone at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELREVO.Tests
{
    /// <summary>Boots the stand-in phone with the app and drives it with typed commands.</summary>
    static class TestPhone
    {
        static Phone current;
        static readonly Lazy<StandInServers> servers = new Lazy<StandInServers>(() =>
            StandInServers.StartAsync(new ServerOptions(), 0, line => current?.Print(line)).GetAwaiter().GetResult());

        /// <summary>One set of stand-in servers for the whole run; each boot gives it fresh options.</summary>
        public static StandInServers Servers => servers.Value;

        /// <summary>As the start does: one key pair, its public half to the servers and its private half to the app.</summary>
        static readonly RSA keys = RSA.Create();

        public static string NewFolder() => Path.Combine(Path.GetTempPath(), "telrevo-tests", Guid.NewGuid().ToString("N"));

        public static Phone Boot(string platform = "Android", string version = "1.0.0", string data = null, string photos = null, string screen = "375x667", ServerOptions server = null)
        {
            Servers.Options = server ?? new ServerOptions();
            Servers.Options.PublicKeyXml = keys.ToXmlString(false);
            var args = new[] { "--platform", platform, "--version", version, "--data", data ?? NewFolder(), "--screen", screen };
            if (photos != null)
                args = args.Concat(new[] { "--photos", photos }).ToArray();
            PhoneOptions options = PhoneOptions.Parse(args);
            (options.ServerURL, options.WeChatAPIURL, options.WeChatPayURL) = (Servers.ServerURL, Servers.WeChatAPIURL, Servers.WeChatPayURL);
            options.RSAPrivateKeyXml = keys.ToXmlString(true);
            var phone = current = new Phone(options, TextWriter.Null);
            phone.Start();
            phone.Loop.RunFor(TimeSpan.FromMilliseconds(50));
            return phone;
        }

        /// <summary>Boots on a first run and passes the guide to MainPage.</summary>
        public static Phone BootIntoMainPage(string platform = "Android", string screen = "375x667", string photos = null, string data = null)
        {
            Phone phone = Boot(platform, screen: screen, photos: photos, data: data);
            if (platform == "Android")
                phone.Execute("swipe 3");
            phone.Run(platform == "Android" ? "tap icon_butn" : "tap guide_btn", "[screen] MainPage");
            return phone;
        }

        /// <summary>Runs a command and waits for a printed line containing expected; returns that line.</summary>
        public static string Run(this Phone phone, string command, string expected, double seconds = 10)
        {
            int from = phone.Lines.Length;
            phone.Execute(command);
            bool seen = phone.WaitUntil(() => phone.Lines.Skip(from).Any(l => l.Contains(expected)), TimeSpan.FromSeconds(seconds));
            Assert.True(seen, "no \"" + expected + "\" after " + command + ":\n" + string.Join("\n", phone.Lines.Skip(from)));
            return phone.Lines.Skip(from).First(l => l.Contains(expected));
        }

        /// <summary>Runs a bridge call and returns the JSON the app answered with APPCallBack.</summary>
        public static JObject Answer(this Phone phone, string json, double seconds = 10)
        {
            string line = phone.Run("js " + json, "[page] APPCallBack('", seconds);
            string quoted = line.Substring(line.IndexOf("('") + 2).TrimEnd(')').TrimEnd('\'');
            return JObject.Parse(quoted.Replace("\\'", "'").Replace("\\\\", "\\"));
        }

        /// <summary>Pumps the app for a while and returns what it printed meanwhile.</summary>
        public static string[] Settle(this Phone phone, double seconds = 0.3)
        {
            int from = phone.Lines.Length;
            phone.Loop.RunFor(TimeSpan.FromSeconds(seconds));
            return phone.Lines.Skip(from).ToArray();
        }
    }
}
