/*
 * Adapts simulator callbacks to an AtsProgram: each public method forwards to the program method
 * of the same name, while Panel and EData_TotalTime hold the shared state. The constructor passes
 * this proxy and a new FunctionCompanion to the program, so the program holds a reference back to
 * that state.
 */
namespace BlocklyAts {
    public class ApiProxy {
        /// <summary>
        /// Slots 0 to 255; SetPanel with any other index throws IndexOutOfRangeException.
        /// </summary>
        public int[] Panel = new int[256];
        public double EData_TotalTime;
        private AtsProgram _program;
        public ApiProxy() {
            _program = new AtsProgram(this, new FunctionCompanion());
        }
        public void SetPanel(int index, int value) {
            Panel[index] = value;
        }
        public void Elapse(double totalTime) {
            // This is stored before the program's Elapse runs, so anything that reads it during
            // that call sees this frame's time.
            EData_TotalTime = totalTime;
            _program.Elapse();
        }
        public void Load() {
            _program.Load();
        }
        public void Initialize(int initIndex) {
            _program.Initialize(initIndex);
        }
        public void KeyDown(int key) {
            _program.KeyDown(key);
        }
        public void KeyUp(int key) {
            _program.KeyUp(key);
        }
        public void HornBlow(int hornType) {
            _program.HornBlow(hornType);
        }
        public void DoorChange() {
            _program.DoorChange();
        }
        public void DoorChangeAny() {
            _program.DoorChangeAny();
        }
        public void SetSignal(int signal) {
            _program.SetSignal(signal);
        }
        public void SetBeacon(int beaconType, int beaconOptional, int beaconSignal, double beaconDistance) {
            _program.SetBeacon(beaconType, beaconOptional, beaconSignal, beaconDistance);
        }
        public void PerformAI() {
            _program.PerformAI();
        }
        public void Unload() {
            _program.Unload();
        }
    }
}
