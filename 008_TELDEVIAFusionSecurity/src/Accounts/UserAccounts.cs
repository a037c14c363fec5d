using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TELDEVIA.Fusion.Core.DataSources;
using TELDEVIA.Fusion.Serialization;

namespace TELDEVIA.Fusion.Security.Accounts
{

    public class UserAccounts
    {
        [JsonIgnore]
        public FusionList<UserAccount> AccountLists { get; set; } = new FusionList<UserAccount>();

        public string Content { get; set; }

        [JsonIgnore]
        private static readonly string _teldevia_salt = "ACCOUNTS_SALT_PLACEHOLDER";
        [JsonIgnore]
        private static readonly string _teldeviaEncyptionKey = "ACCOUNTS_ENCRYPTION_KEY_PLACEHOLDER";

        public byte[] HashSHA256 { get; set; }

        private byte[] ComputeHashLoadContent()
        {
            var settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            settings.ContractResolver = new EncryptedStringPropertyResolver(_teldeviaEncyptionKey);
            Content = JsonConvert.SerializeObject(AccountLists, settings);

            //try to find a unique solution for the project in a way that this can still be very unique for every project.
            var contentSalt = Content + _teldevia_salt;
            var bytesOriginal = new UnicodeEncoding().GetBytes(contentSalt);

            var _sha = System.Security.Cryptography.SHA256.Create();
            return _sha.ComputeHash(bytesOriginal);
        }

        public void Save(string pathName)
        {
            HashSHA256 = ComputeHashLoadContent();
            //save out 
            JsonSerializationTools.Write(this, pathName, false);
        }

        public bool LoadAccounts(string pathName)
        {
            var settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            settings.ContractResolver = new EncryptedStringPropertyResolver(_teldeviaEncyptionKey);

            //try to find a unique solution for the project in a way that this can still be very unique for every project.
            var contentSalt = Content + _teldevia_salt;
            var bytesOriginal = new UnicodeEncoding().GetBytes(contentSalt);

            var _sha = System.Security.Cryptography.SHA256.Create();
            byte[] hashOriginal = _sha.ComputeHash(bytesOriginal);


            if (IsValid(hashOriginal))
            {
                AccountLists = JsonConvert.DeserializeObject<FusionList<UserAccount>>(Content, settings);
            }
            else
            {
                //the file is not valid, the information has been manually replaced. can't upload it all.
                AccountLists = null;
                return false;
            }

            return true;
        }



        private bool IsValid(byte[] hashSHA256)
        {
            if (HashSHA256 == null || HashSHA256.Length != hashSHA256.Length)
            {
                return false;
            }

            for (int i = 0; i < HashSHA256.Length; i++)
            {
                if (HashSHA256[i] != hashSHA256[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
