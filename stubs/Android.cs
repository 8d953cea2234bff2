// Stand-in for Unity's bridge to the Android side (AndroidJavaClass, AndroidJavaObject) and for the
// game's Android activity behind it, which hold the ad SDKs. There is no Java side here: the one
// static it knows is UnityPlayer.currentActivity, whose calls are kept in a record with their
// arguments; a call that wants a value gets its type's default.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Not Unity's API: each call made, as "method(arg, arg)".</summary>
		public readonly List<string> calls = new List<string>();

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, object> statics = new Dictionary<string, object>
		{
			{ "com.unity3d.player.UnityPlayer.currentActivity", new AndroidJavaObject() }
		};
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			object value;
			return statics.TryGetValue(className + "." + fieldName, out value) ? (T)value : default(T);
		}
	}
}
