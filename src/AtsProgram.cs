/*
 * Runs two independent, repeating panel animations driven by the simulation clock. Each Elapse
 * call runs PanelA2 and then PanelB2. Each checks whether its next run is due and, if so, rebuilds
 * six step times through A_PanelSET or B_PanelSET. It then advances one panel per passed step
 * time. Sequence A lights indices 171 to 176 and sequence B lights 151 to 156, one at a time. Each
 * run schedules the next after a random delay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BlocklyAts {
    public class AtsProgram {
        private object PanelA_zikko;
        private object NowTimeA;
        private object NowTimeB;
        private object PanelB_zikko;
        private object A01T;
        private object B01T;
        private object NextA;
        private object NextB;
        /// <summary>
        /// Index of the next step in A, from 0 up to A_MAX. It is also the offset from 170 used to
        /// pick which panel indices to change.
        /// </summary>
        private object PanelA;
        private object A02T;
        private object B02T;
        /// <summary>
        /// Stays true until the first Elapse has scheduled the first run of each sequence.
        /// </summary>
        private object my_1st;
        private object PanelB;
        private object A03T;
        private object B03T;
        private object A04T;
        private object B04T;
        private object A05T;
        private object B05T;
        private object A;
        private object B;
        private object A06T;
        private object B06T;
        private object A_MAX;
        private object B_MAX;
        private ApiProxy _c;
        private FunctionCompanion _f;
        private int math_random_int(int a, int b) {
            if (a > b) {
                int c = a;
                a = b;
                b = c;
            }
            // Next excludes its upper bound, so b - a + 1 makes the result fall in [a, b]. If a
            // equals b, the result is a.
            return a + new System.Random().Next(b - a + 1);
        }
        /// <summary>
        /// Builds the six step times from offsets 500, 200, 200, 200, 200, 1000 and 200 after the
        /// current time. It resets the step index and arms the run.
        /// </summary>
        private void A_PanelSET() {
            NowTimeA = C.Add(_c.EData_TotalTime, 500);
            A01T = C.Add((dynamic)NowTimeA, 200);
            A02T = C.Add((dynamic)A01T, 200);
            A03T = C.Add((dynamic)A02T, 200);
            A04T = C.Add((dynamic)A03T, 200);
            A05T = C.Add((dynamic)A04T, 1000);
            A06T = C.Add((dynamic)A05T, 200);
            A = new List<object>();
            A = new List<object> { (dynamic)A01T, (dynamic)A02T, (dynamic)A03T, (dynamic)A04T, (dynamic)A05T, (dynamic)A06T };
            A_MAX = 6;
            PanelA = 0;
            // Index 176 is the panel the final step of a run leaves at 1, so writing 0 here clears
            // the previous run's last panel.
            _c.SetPanel(176, 0);
            PanelA_zikko = true;
            // The next run starts 4000 to 9000 ms from now. A run lasts 2500 ms, so it always
            // finishes before the next one begins.
            NextA = C.Add(_c.EData_TotalTime, math_random_int(4000, 9000));
        }
        /// <summary>
        /// Same as A_PanelSET but with 150 ms steps, panels 151 to 156 and a run of 2300 ms. The
        /// 3500 to 7000 ms delay to the next run is longer than that.
        /// </summary>
        private void B_PanelSET() {
            NowTimeB = C.Add(_c.EData_TotalTime, 500);
            B01T = C.Add((dynamic)NowTimeB, 150);
            B02T = C.Add((dynamic)B01T, 150);
            B03T = C.Add((dynamic)B02T, 150);
            B04T = C.Add((dynamic)B03T, 150);
            B05T = C.Add((dynamic)B04T, 1000);
            B06T = C.Add((dynamic)B05T, 200);
            B = new List<object>();
            B = new List<object> { (dynamic)B01T, (dynamic)B02T, (dynamic)B03T, (dynamic)B04T, (dynamic)B05T, (dynamic)B06T };
            B_MAX = 6;
            PanelB = 0;
            _c.SetPanel(156, 0);
            PanelB_zikko = true;
            NextB = C.Add(_c.EData_TotalTime, math_random_int(3500, 7000));
        }
        private void PanelA2() {
            if ((double)_c.EData_TotalTime >= (dynamic)NextA) {
                NextA = C.Add(_c.EData_TotalTime, 100000);
                A_PanelSET();
            }
            if ((dynamic)PanelA_zikko == true) {
                // The index PanelA + 1 - 1 selects entry PanelA of the zero-based list, so step k
                // fires once the clock passes the k-th time.
                if (_c.EData_TotalTime >= ((dynamic)A)[C.Int(C.Add((dynamic)PanelA, 1)) - 1]) {
                    // With PanelA at 0, this sets 171 to 1 and 170 to 0. With PanelA at 5, it sets
                    // 176 to 1 and 175 to 0, leaving 176 on.
                    _c.SetPanel(C.Int(C.Add(170, C.Add(PanelA, 1))), 1);
                    _c.SetPanel(C.Int(C.Add(170, PanelA)), 0);
                    // PanelA starts as the int 0, so the first step yields 1.0 and later steps add
                    // 1 to that double. The dynamic comparison with the int A_MAX of 6 still
                    // matches 6.0.
                    PanelA = (((dynamic)PanelA).GetType().Name == "Double" ? (dynamic)PanelA : 0d) + 1;
                    if ((dynamic)PanelA == (dynamic)A_MAX) {
                        PanelA_zikko = false;
                    }
                }
            }
        }
        private void PanelB2() {
            if ((double)_c.EData_TotalTime >= (dynamic)NextB) {
                NextB = C.Add(_c.EData_TotalTime, 100000);
                B_PanelSET();
            }
            if ((dynamic)PanelB_zikko == true) {
                // Same stepping as PanelA2, offset from 150 instead of 170.
                if (_c.EData_TotalTime >= ((dynamic)B)[C.Int(C.Add((dynamic)PanelB, 1)) - 1]) {
                    _c.SetPanel(C.Int(C.Add(150, C.Add(PanelB, 1))), 1);
                    _c.SetPanel(C.Int(C.Add(150, PanelB)), 0);
                    PanelB = (((dynamic)PanelB).GetType().Name == "Double" ? (dynamic)PanelB : 0d) + 1;
                    if ((dynamic)PanelB == (dynamic)B_MAX) {
                        PanelB_zikko = false;
                    }
                }
            }
        }
        public AtsProgram(ApiProxy c, FunctionCompanion f) {
            _c = c;
            _f = f;
        }
        /// <summary>
        /// Both runs stay off until Elapse schedules them. Setting my_1st makes the next Elapse
        /// pick the first start times.
        /// </summary>
        public void Initialize(int _pinitindex) {
            PanelA_zikko = false;
            PanelB_zikko = false;
            PanelA = 0;
            PanelB = 0;
            my_1st = true;
        }
        public void Elapse() {
            if ((dynamic)my_1st == true) {
                // The first runs start 1500 to 5000 ms and 500 to 7000 ms after the first Elapse,
                // so A and B are not in step.
                NextA = C.Add(_c.EData_TotalTime, math_random_int(1500, 5000));
                NextB = C.Add(_c.EData_TotalTime, math_random_int(500, 7000));
                my_1st = false;
            }
            PanelA2();
            PanelB2();
        }
        /// <summary>
        /// The remaining handlers have empty bodies, so in this class panels change only through
        /// Elapse.
        /// </summary>
        public void KeyDown(int _pkey) {
        }
        public void KeyUp(int _pkey) {
        }
        public void HornBlow(int _phorntype) {
        }
        public void DoorChange() {
        }
        public void DoorChangeAny() {
        }
        public void SetSignal(int _psignal) {
        }
        public void SetBeacon(int _pbeaconType, int _pbeaconOptional, int _pbeaconSignal, double _pbeaconDistance) {
        }
        public void PerformAI() {
        }
        public void Load() {
        }
        public void Unload() {
        }
    }
}
