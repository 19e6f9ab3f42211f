/*
 * xUnit tests that step ApiProxy in 10 ms frames: one checks that every panel slot stays zero
 * through 1100 ms, and the other checks that a group of lamps lights one lamp at a time, in order,
 * with fixed gaps.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BlocklyAts {
    public class AtsProgramTests {
        private static ApiProxy Start() {
            var api = new ApiProxy();
            api.Load();
            api.Initialize(0);
            return api;
        }

        [Fact]
        public void LampsStayOffAfterInitialize() {
            var api = Start();
            for (int t = 0; t <= 1100; t += 10) {
                api.Elapse(t);
                Assert.Equal(new int[256], api.Panel);
            }
        }

        /// <summary>
        /// The test watches slots slot0 to slot0+6. Inside a cycle, each change must come exactly
        /// gaps[k] ms after the one before it, so in the first case the 5th change comes 1000 ms
        /// after the 4th. A change that starts a new cycle is measured from six changes earlier, so
        /// in the first case that span must be 4000 to 9000 ms.
        /// </summary>
        [Theory]
        [InlineData(170, new[] { 200, 200, 200, 1000, 200 }, 2200, 5700, 4000, 9000)]
        [InlineData(150, new[] { 150, 150, 150, 1000, 200 }, 1150, 7650, 3500, 7000)]
        public void GroupRunsItsLampsInOrder(int slot0, int[] gaps, int firstMin, int firstMax, int pauseMin, int pauseMax) {
            var api = Start();
            var lamps = new int[6];
            var steps = new List<int>();
            for (int t = 0; t <= 30000; t += 10) {
                api.Elapse(t);
                var now = api.Panel.Skip(slot0).Take(7).ToArray();
                if (now.Take(6).SequenceEqual(lamps)) {
                    continue;
                }
                // The expected lit index cycles 1 to 6. now[step] must be 1 and every other
                // watched slot must be 0, slot0 included.
                int step = steps.Count % 6 + 1;
                for (int i = 0; i < 7; i++) {
                    Assert.Equal(i == step ? 1 : 0, now[i]);
                }
                steps.Add(t);
                lamps = now.Take(6).ToArray();
            }
            Assert.InRange(steps[0], firstMin, firstMax);
            // At least two full cycles must happen within 30 s.
            Assert.True(steps.Count >= 12);
            for (int i = 1; i < steps.Count; i++) {
                if (i % 6 == 0) {
                    Assert.InRange(steps[i] - steps[i - 6], pauseMin, pauseMax);
                } else {
                    Assert.Equal(gaps[i % 6 - 1], steps[i] - steps[i - 1]);
                }
            }
        }
    }
}
