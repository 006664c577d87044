using System;
using UnityEngine;

// The start: dotnet run --project example -- [--prefs FILE] [--platform NAME] [--seed N]
// Opens scene 1 and reads commands from standard input, one a line (see README.md).
string prefs = null;
var platform = RuntimePlatform.Android;
int seed = 0;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--prefs") prefs = args[i + 1];
    else if (args[i] == "--platform") platform = Enum.Parse<RuntimePlatform>(args[i + 1], true);
    else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
}
var session = new GameSession(prefs, platform, seed);
Console.WriteLine(string.Join("\n", Host.Events));
Host.Events.Clear();
string line;
while (!session.Ended && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
    Console.WriteLine("> " + line.Trim());
    string output = session.Run(line);
    if (output.Length > 0) Console.WriteLine(output);
}
