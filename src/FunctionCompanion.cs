/*
 * Holds an empty class; ApiProxy passes an instance of it to AtsProgram.
 */
namespace BlocklyAts {
    public class FunctionCompanion {
    }
}
