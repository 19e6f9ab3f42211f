/*
 * Loose arithmetic helpers: Add returns the sum of two convertible values as a boxed double, and
 * Int rounds with Convert.ToInt32 (2.5 gives 2).
 */
using System;

namespace BlocklyAts {
    public static class C {
        public static object Add(object a, object b) {
            return Convert.ToDouble(a) + Convert.ToDouble(b);
        }
        public static int Int(object x) {
            return Convert.ToInt32(x);
        }
    }
}
