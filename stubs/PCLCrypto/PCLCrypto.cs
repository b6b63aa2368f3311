// Stand-in for the PCLCrypto package: only the RSA key-pair generation that Common.Crypto's
// RsaHelper.NewKeyPair calls, handed on to System.Security.Cryptography.RSA.
using System;

namespace PCLCrypto
{
	public enum AsymmetricAlgorithm
	{
		RsaPkcs1,
	}

	public interface ICryptographicKey : IDisposable
	{
		int KeySize { get; }
	}

	public interface IAsymmetricKeyAlgorithmProvider
	{
		AsymmetricAlgorithm Algorithm { get; }

		ICryptographicKey CreateKeyPair(int keySize);
	}

	public interface IAsymmetricKeyAlgorithmProviderFactory
	{
		IAsymmetricKeyAlgorithmProvider OpenAlgorithm(AsymmetricAlgorithm algorithm);
	}

	public struct RSAParameters
	{
		public byte[] D;
		public byte[] DP;
		public byte[] DQ;
		public byte[] Exponent;
		public byte[] InverseQ;
		public byte[] Modulus;
		public byte[] P;
		public byte[] Q;
	}

	/// <summary>
	/// The package's WinRTCrypto also offers hash, symmetric-key and other providers; this stub has
	/// only the asymmetric one.
	/// </summary>
	public static class WinRTCrypto
	{
		public static IAsymmetricKeyAlgorithmProviderFactory AsymmetricKeyAlgorithmProvider { get; } = new RsaProviderFactory();

		private class RsaProviderFactory : IAsymmetricKeyAlgorithmProviderFactory
		{
			public IAsymmetricKeyAlgorithmProvider OpenAlgorithm(AsymmetricAlgorithm algorithm)
			{
				return new RsaProvider(algorithm);
			}
		}

		private class RsaProvider : IAsymmetricKeyAlgorithmProvider
		{
			public RsaProvider(AsymmetricAlgorithm algorithm)
			{
				Algorithm = algorithm;
			}

			public AsymmetricAlgorithm Algorithm { get; }

			/// <summary>
			/// The algorithm passed to OpenAlgorithm is stored but not read here, so any value
			/// yields a .NET RSA key of keySize bits.
			/// </summary>
			public ICryptographicKey CreateKeyPair(int keySize)
			{
				return new RsaCryptographicKey(System.Security.Cryptography.RSA.Create(keySize));
			}
		}
	}

	internal class RsaCryptographicKey : ICryptographicKey
	{
		public RsaCryptographicKey(System.Security.Cryptography.RSA rsa)
		{
			Rsa = rsa;
		}

		internal System.Security.Cryptography.RSA Rsa { get; }

		public int KeySize => Rsa.KeySize;

		public void Dispose()
		{
			Rsa.Dispose();
		}
	}

	public static class WinRTExtensions
	{
		public static RSAParameters ExportParameters(this ICryptographicKey key, bool includePrivateParameters)
		{
			var p = ((RsaCryptographicKey)key).Rsa.ExportParameters(includePrivateParameters);
			return new RSAParameters
			{
				D = p.D,
				DP = p.DP,
				DQ = p.DQ,
				Exponent = p.Exponent,
				InverseQ = p.InverseQ,
				Modulus = p.Modulus,
				P = p.P,
				Q = p.Q,
			};
		}
	}
}
