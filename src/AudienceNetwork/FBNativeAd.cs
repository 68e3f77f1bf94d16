/*
 * Declares native ad callback delegates, plus one that reports a bool validation result; the
 * internal ones add an int uniqueId parameter.
 */
namespace AudienceNetwork
{
    public delegate void FBNativeAdHandlerValidationCallback(bool success);

    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
}
