// Stand-in phone (not the app): the start. Boots the phone, then reads one command a line from the
// keyboard or a pipe; like a user, a command is taken only when the main thread is idle. End of input
// lets the app finish for a second, then quits.
using System;
using System.Collections.Concurrent;
using System.Threading;
using PhoneHost;

var phone = new Phone(PhoneOptions.Parse(args), Console.Out);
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
