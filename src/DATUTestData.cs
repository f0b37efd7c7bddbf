/*
 * Plain data holder for one test: two strings, a float value, an int status, two more floats and a
 * DATUAnalysis reference.
 */
namespace FentaTra
{
    public class DATUTestData
    {
        public string Test;
        public string TestType;
        public float value;
        public int status;
        public float fPass;
        public float fMarginal;
        public DATUAnalysis analysis;
    }
}
