// Stand-in for btfix.exe (the patch tool) and autorun.exe (the installer), which can't be had here.
// Built once under each name; it prints its name and the arguments it got, split by "|".
using System;

static class Stub
{
    static void Main(string[] args)
    {
        Console.WriteLine(typeof(Stub).Assembly.GetName().Name + ".exe " + string.Join("|", args));
    }
}
