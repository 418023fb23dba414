// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security) and the generated
// GooglePlayTangle/AppleTangle key classes. The stand-in has no store keys (the tangles hold empty key
// bytes), so CrossPlatformValidator can verify no receipt: Validate throws IAPSecurityException for every one.
using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public interface IPurchaseReceipt
    {
        string transactionID { get; }
        string productID { get; }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }

    public static class AppleTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }

    public class CrossPlatformValidator
    {
        private readonly byte[] googlePublicKey;
        private readonly byte[] appleRootCert;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            this.googlePublicKey = googlePublicKey ?? Array.Empty<byte>();
            this.appleRootCert = appleRootCert ?? Array.Empty<byte>();
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (string.IsNullOrEmpty(unityIAPReceipt))
            {
                throw new IAPSecurityException("Empty receipt");
            }
            if (googlePublicKey.Length == 0 && appleRootCert.Length == 0)
            {
                throw new IAPSecurityException("No store key to verify the receipt with");
            }
            throw new IAPSecurityException("Receipt signature is not valid");
        }
    }
}
