// The RSA, signer and big-integer types that Common uses under Veltefen.Cryptography, handed on
// to the BouncyCastle package.
namespace Veltefen.Cryptography
{
    public class BigInteger : Org.BouncyCastle.Math.BigInteger
    {
        public BigInteger(int sign, byte[] bytes) : base(sign, bytes)
        {
        }
    }

    public class RsaKeyParameters : Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters
    {
        public RsaKeyParameters(bool isPrivate, BigInteger modulus, BigInteger exponent) : base(isPrivate, modulus, exponent)
        {
        }
    }

    public class RsaPrivateCrtKeyParameters : Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters
    {
        public RsaPrivateCrtKeyParameters(BigInteger modulus, BigInteger publicExponent, BigInteger privateExponent,
            BigInteger p, BigInteger q, BigInteger dP, BigInteger dQ, BigInteger qInv)
            : base(modulus, publicExponent, privateExponent, p, q, dP, dQ, qInv)
        {
        }
    }

    public class RsaEngine : Org.BouncyCastle.Crypto.Engines.RsaEngine
    {
    }

    public interface ISigner : Org.BouncyCastle.Crypto.ISigner
    {
    }

    public static class SignerUtilities
    {
        public static ISigner GetSigner(string algorithm)
        {
            return new Signer(Org.BouncyCastle.Security.SignerUtilities.GetSigner(algorithm));
        }

        class Signer : ISigner
        {
            readonly Org.BouncyCastle.Crypto.ISigner signer;

            internal Signer(Org.BouncyCastle.Crypto.ISigner signer)
            {
                this.signer = signer;
            }

            public string AlgorithmName { get { return signer.AlgorithmName; } }
            public void Init(bool forSigning, Org.BouncyCastle.Crypto.ICipherParameters parameters) { signer.Init(forSigning, parameters); }
            public void Update(byte input) { signer.Update(input); }
            public void BlockUpdate(byte[] input, int inOff, int length) { signer.BlockUpdate(input, inOff, length); }
            public byte[] GenerateSignature() { return signer.GenerateSignature(); }
            public bool VerifySignature(byte[] signature) { return signer.VerifySignature(signature); }
            public void Reset() { signer.Reset(); }
        }
    }
}
