// Stand-in for the Facebook SDK's loading classes: no Facebook service is reached. On Start a
// loader hands its platform implementation to FB, which keeps it; FBComponentFactory returns the
// component on the SDK's own GameObject, creating both when missing, kept across scene loads.
using UnityEngine;

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	public static class FBComponentFactory
	{
		public static T GetComponent<T> () where T : MonoBehaviour
		{
			GameObject sdkObject = GameObject.Find ("FacebookSDK");
			if (sdkObject == null) {
				sdkObject = new GameObject ("FacebookSDK");
				Object.DontDestroyOnLoad (sdkObject);
			}
			T component = sdkObject.GetComponent<T> ();
			return component != null ? component : sdkObject.AddComponent<T> ();
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
	}
}

public static class FB
{
	/// <summary>
	/// The platform implementation that a loader handed on; null until one has started.
	/// </summary>
	public static Facebook.IFacebook FacebookImpl { get; private set; }

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }

		void Start ()
		{
			FacebookImpl = fb;
		}
	}
}
