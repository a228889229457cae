// Stand-in for the Android activity reached through AndroidJavaClass and AndroidJavaObject: each call is reported.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Player.Report("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>
        /// Unity reads the static Java field; this stub returns a new object named after it.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject
        {
            return (FieldType)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
