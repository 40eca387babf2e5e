/*
 * Declares password-keyed text encryption and decryption, plus per-id password hashing,
 * verification, and resets that need a creator's id, password and hash.
 */
namespace Torbelio.Baselib.Dll;

public interface IEncryptor
{
    string Encrypt(string password, string clearText);

    string Decrypt(string password, string cipherText);

    bool Verify(string id, string password, string hashOfUser = null);

    string ResetPassword(string id, string password, string creatorId, string creatorPassword, string hashOfCreator);

    string MakePasswordHash(string id, string password);
}
