// Plays the region for XEngineScript: OWNER [KEY=OWNER ...] as arguments, lines "CHANNEL KEY MESSAGE" as chat.
using System;
using System.Threading;
using SecondLife;

XEngineScript script = new XEngineScript(new ManualResetEvent(false));
script.Owner = args[0];
foreach (string arg in args)
{
    // A bare key owns itself.
    string[] pair = arg.Split('=');
    script.Owners[pair[0]] = pair[^1];
}
script.default_event_state_entry();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', 3);
    if (script.Listens.Contains(int.Parse(words[0])))
    {
        script.default_event_listen(int.Parse(words[0]), "", words[1], words[2]);
    }
}
foreach (var ((link, face), texture) in script.Faces)
{
    Console.WriteLine($"{link} {face} {texture}");
}
