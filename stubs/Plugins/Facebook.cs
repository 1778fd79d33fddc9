// Stand-in for the Facebook Unity SDK's loader pieces (FB.CompiledFacebookLoader, Facebook.IFacebook,
// Facebook.IOSFacebook, Facebook.FBComponentFactory). There is no Facebook service here: the loader only makes
// the platform's (empty) IFacebook component, which the game never signs in with.
using UnityEngine;
using Facebook;

public sealed class FB
{
	// Base of the per-platform loaders: on Start it makes the platform's implementation, then goes.
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract IFacebook fb { get; }

		void Start()
		{
			_ = fb;
			Destroy(this);
		}
	}
}

namespace Facebook
{
	public interface IFacebook
	{
	}

	// The iOS implementation: no sign-in service behind it.
	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	// The SDK keeps its components on one GameObject, "UnityFacebookSDKPlugin", made on first use.
	public class FBComponentFactory
	{
		public const string gameObjectName = "UnityFacebookSDKPlugin";
		static GameObject facebookGameObject;

		public static T GetComponent<T>() where T : MonoBehaviour
		{
			if (facebookGameObject == null)
				facebookGameObject = new GameObject(gameObjectName);
			T component = facebookGameObject.GetComponent<T>();
			if (component == null)
				component = facebookGameObject.AddComponent<T>();
			return component;
		}
	}
}
