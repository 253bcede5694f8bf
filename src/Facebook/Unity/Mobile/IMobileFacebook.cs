/*
 * Extends IFacebook with mobile operations: a share dialog mode that can be read and set, app
 * invites built from a link URI and a preview image URI, and fetching a deferred app link. Each
 * operation delivers its typed result to a callback.
 */
using System;

namespace Facebook.Unity.Mobile
{
    internal interface IMobileFacebook : IFacebook
    {
        // See ShareDialogMode
        ShareDialogMode ShareDialogMode { get; set; }

        void AppInvite(
            Uri appLinkUrl,
            Uri previewImageUrl,
            FacebookDelegate<IAppInviteResult> callback);

        void FetchDeferredAppLink(
            FacebookDelegate<IAppLinkResult> callback);
    }
}
