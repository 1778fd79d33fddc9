/*
 * Gives the compiled Facebook loader an iOS implementation fetched through the component factory.
 */
using UnityEngine;
using Facebook.MiniJSON;

namespace Facebook
{
    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb { get { return FBComponentFactory.GetComponent<IOSFacebook>(); } }
    }
}
