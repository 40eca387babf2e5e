/*
 * Gives the tests an IEncryptor that can hash, verify and reset passwords; Encrypt and Decrypt
 * throw NotSupportedException.
 */
using Torbelio.Baselib.Dll;

namespace Torbelio.Baselib.Tests;

/// <summary>The caller's encryptor: a plain keyed hash, enough to check the services' rules.</summary>
public class TestEncryptor(string superPassword = "super") : IEncryptor
{
    public string Encrypt(string password, string clearText) => throw new NotSupportedException();

    public string Decrypt(string password, string cipherText) => throw new NotSupportedException();

    /// <summary>
    /// With no stored hash the default null never equals a computed hex string, so Verify returns
    /// false.
    /// </summary>
    public bool Verify(string id, string password, string hashOfUser = null) =>
        hashOfUser == MakePasswordHash(id, password);

    public string ResetPassword(string id, string password, string creatorId, string creatorPassword,
        string hashOfCreator)
    {
        // An empty creator hash means the creator must give the constructor's super password;
        // otherwise the creator's own hash is checked. A refused reset returns an empty string.
        var allowed = hashOfCreator == ""
            ? creatorPassword == superPassword
            : Verify(creatorId, creatorPassword, hashOfCreator);
        return allowed ? MakePasswordHash(id, password) : "";
    }

    public string MakePasswordHash(string id, string password) =>
        Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(
            System.Text.Encoding.UTF8.GetBytes($"{id.ToLowerInvariant()}:{password}")));
}
