/*
 * Names numeric fault codes. Each value is set explicitly and the numbers have gaps, so casting an
 * integer code that is not listed gives an unnamed enum value.
 */
namespace Smugmug
{
    public enum FaultCode
    {
        InvalidLogin = 1,
        InvalidUser = 4,
        InvalidData = 16,
        InvalidMethod = 17,
        InvalidApiKey = 18,
        MissingRequiredParameter = 22,
        ExpiredTimestamp = 30,
        InvalidConsumerKey = 31,
        InvalidNonce = 33,
        InvalidSignature = 35,
        UnsupportedSignatureMethod = 37,
        UnsupportedVersion = 38,
        ReadOnlyMode = 99,
        InternalServerError = 1010,
    }
}
