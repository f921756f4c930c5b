// Stand-in phone (not the app): the start. Starts the stand-in servers on 127.0.0.1 and points the app at
// them, gives the servers and the app the two halves of one new RSA key pair (kept in memory only), boots
// the phone, then reads one command a line from the keyboard or a pipe; like a user, a command is taken
// only when the main thread is idle. End of input lets the app finish for a second.
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Threading;
using PhoneHost;
using Servers;

PhoneOptions options = PhoneOptions.Parse(args);
var phone = new Phone(options, Console.Out);
using RSA keys = RSA.Create();
options.RSAPrivateKeyXml = keys.ToXmlString(true);
var serverOptions = new ServerOptions { LatestVersion = options.LatestVersion ?? options.Version, ForceUpdate = options.ForceUpdate, PublicKeyXml = keys.ToXmlString(false) };
StandInServers servers = StandInServers.StartAsync(serverOptions, options.Port, phone.Print).GetAwaiter().GetResult();
(options.ServerURL, options.WeChatAPIURL, options.WeChatPayURL) = (servers.ServerURL, servers.WeChatAPIURL, servers.WeChatPayURL);
phone.Print($"[servers] app back end {servers.ServerURL}, WeChat API {servers.WeChatAPIURL}, WeChat pay {servers.WeChatPayURL}");
phone.Start();
phone.Print(Phone.Help);
var typed = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
        typed.Add(line);
    typed.Add("wait 1");
    typed.Add("quit");
}) { IsBackground = true }.Start();
while (!phone.Quit)
{
    if (!phone.Loop.RunOnce(TimeSpan.FromMilliseconds(50)) && typed.TryTake(out string command))
        phone.Execute(command);
}
phone.Dispose();
servers.DisposeAsync().AsTask().GetAwaiter().GetResult();
