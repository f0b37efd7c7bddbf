/*
 * Plain data record of one test result, with public mutable fields and no checks.
 */
namespace FentaTra
{
    public class AutoTestData
    {
        public string Test;//项目
        public string TestType;//测试参数
        public float value;//测试值
        public int status;//状态

        /// <summary>
        /// Fields keep their defaults: null strings, zero value and status.
        /// </summary>
        public AutoTestData()
        {
        }
    }
}
