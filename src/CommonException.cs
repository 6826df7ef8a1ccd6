/*
 * Exception type with an optional message, thrown when a parameter file is rejected.
 */
namespace OptiStore
{
    public class CommonException : System.Exception {
        public CommonException() { }
        public CommonException(string msg) : base(msg) { }
    }
}
