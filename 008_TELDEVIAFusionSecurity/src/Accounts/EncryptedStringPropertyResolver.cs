/*
 * Newtonsoft contract resolver that swaps the value provider of [JsonEncrypt] string properties
 * for one that encrypts on serialization and decrypts on deserialization. The constructor hashes
 * the key text with SHA-256, so text of any length gives a 32-byte AES-256 key, which every
 * wrapped property shares. Each written value is the Base64 of a fresh 16-byte IV followed by the
 * ciphertext, and reading splits the IV back off the front. In both directions the wrapped
 * provider still does the actual member access, and null passes through unencrypted.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace TELDEVIA.Fusion.Security.Accounts
{
    /// <summary>
    /// Contract resolver that writes the string properties marked [JsonEncrypt] encrypted (AES, keyed
    /// by the given key) and decrypts them when reading.
    /// </summary>
    public class EncryptedStringPropertyResolver : DefaultContractResolver
    {
        private readonly byte[] _key;

        public EncryptedStringPropertyResolver(string key)
        {
            using (var sha = SHA256.Create())
            {
                _key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            // Properties of other types are left as they are even when marked; the inherit flag
            // also finds the attribute on an overridden base member.
            if (property.PropertyType == typeof(string) && member.GetCustomAttribute<JsonEncryptAttribute>(true) != null)
            {
                property.ValueProvider = new EncryptedStringValueProvider(property.ValueProvider, _key);
            }
            return property;
        }

        private class EncryptedStringValueProvider : IValueProvider
        {
            private readonly IValueProvider _inner;
            private readonly byte[] _key;

            public EncryptedStringValueProvider(IValueProvider inner, byte[] key)
            {
                _inner = inner;
                _key = key;
            }

            public object GetValue(object target)
            {
                var value = (string)_inner.GetValue(target);
                if (value == null)
                {
                    return null;
                }
                using (var aes = Aes.Create())
                {
                    aes.Key = _key;
                    // A new random IV for each write makes the same value serialize to different
                    // text every time, so the IV has to travel with the ciphertext.
                    aes.GenerateIV();
                    using (var encryptor = aes.CreateEncryptor())
                    {
                        var plain = Encoding.UTF8.GetBytes(value);
                        var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                        // With the default CBC mode and PKCS7 padding, "abc" gives one 16-byte
                        // block, so 16 + 16 = 32 bytes, which is 44 Base64 characters.
                        return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                    }
                }
            }

            public void SetValue(object target, object value)
            {
                var text = value as string;
                if (text == null)
                {
                    _inner.SetValue(target, null);
                    return;
                }
                var bytes = Convert.FromBase64String(text);
                using (var aes = Aes.Create())
                {
                    aes.Key = _key;
                    aes.IV = bytes.Take(16).ToArray();
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        var plain = decryptor.TransformFinalBlock(bytes, 16, bytes.Length - 16);
                        _inner.SetValue(target, Encoding.UTF8.GetString(plain));
                    }
                }
            }
        }
    }
}
