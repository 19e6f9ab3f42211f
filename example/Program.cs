// Stands in for the train simulator that loads the plug-in: it calls ApiProxy once a frame
// and prints each panel slot that changed.
using System;

namespace BlocklyAts {
    public class Program {
        public static void Main(string[] args) {
            int seconds = args.Length > 0 ? int.Parse(args[0]) : 20;
            var api = new ApiProxy();
            api.Load();
            api.Initialize(0);
            var shown = new int[256];
            for (int t = 0; t <= seconds * 1000; t += 10) {
                api.Elapse(t);
                for (int slot = 0; slot < shown.Length; slot++) {
                    if (api.Panel[slot] != shown[slot]) {
                        shown[slot] = api.Panel[slot];
                        Console.WriteLine("{0,6} ms  panel[{1}] = {2}", t, slot, shown[slot]);
                    }
                }
            }
            api.Unload();
        }
    }
}
