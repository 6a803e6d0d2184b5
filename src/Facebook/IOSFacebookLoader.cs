/*
 * Supplies the iOS Facebook component as the loader's fb, adding a new one when none exists yet.
 */
using UnityEngine;
using FB;

namespace Facebook
{
    public class IOSFacebookLoader : CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
            }
        }
    }
}
