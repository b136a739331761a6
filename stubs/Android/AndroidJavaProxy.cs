// Stand-in for Unity's AndroidJavaProxy: a C# object that the platform app calls back through the
// named Java interface.
namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }
}
