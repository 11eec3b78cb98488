/*
 * Supplies the iOS Facebook implementation by fetching the IOSFacebook component from
 * FBComponentFactory, adding a new one when none exists.
 */
using static FB;
using UnityEngine;

namespace Facebook
{
    public class IOSFacebookLoader : CompiledFacebookLoader
    {
        #region implemented abstract members of FacebookLoader

        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
            }
        }

        #endregion

    }
}
