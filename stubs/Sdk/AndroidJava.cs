// Stand-in for the Android Java runtime behind Google Play Games (Google.Developers and
// Com.Google.Android.Gms): there is no Java VM here, so a wrapper keeps the class name and the
// arguments of the object it would have created, or the handle it was given.
using System;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        public IntPtr RawObject { get; }
        public string ClassName { get; private set; }
        public object[] Arguments { get; private set; }

        protected JavaObjWrapper() { }
        public JavaObjWrapper(IntPtr rawObject) { RawObject = rawObject; }

        protected void CreateInstance(string className, params object[] args)
        {
            ClassName = className;
            Arguments = args;
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class GoogleApiClient { }
    public interface Result { }
}
