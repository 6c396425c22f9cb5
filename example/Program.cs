// The start: builds the scene, then plays it from commands on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Build(!args.Contains("--no-gyro"));
string line;
while ((line = Console.ReadLine()) != null)
{
    Scene.Run(line);
}
