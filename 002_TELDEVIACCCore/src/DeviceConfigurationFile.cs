/*
 * Stores a device configuration section with a SHA-256 digest of it and reads and writes both as
 * indented JSON through a contract resolver built from a fixed key. IsValid checks that required
 * fields are filled and that the digest still matches. For that check to pass, HashSHA256 must
 * equal ComputeConfigSectionHash of the section as it reads back.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TELDEVIA.CC.Core.DataModels;
using TELDEVIA.Fusion.Security.Accounts;
using System.Security.Cryptography;
using System.Text;

namespace TELDEVIA.CC.Core
{
  public class DeviceConfigurationFile
  {
    [JsonIgnore]
    public static string ConfigFileExtension = ".tsicfg";

    /// <summary>
    /// Appended to the section JSON before hashing, so the digest depends on this string as well as
    /// on the section.
    /// </summary>
    [JsonIgnore]
    public static string _teldeviaExtraSecureKey = "<config-hash-salt>";

    [JsonIgnore]
    public static readonly string _teldeviaEncyptionKey = "<accounts-encryption-key>";

    [JsonProperty(Required = Required.Always)]
    public byte[] HashSHA256;

    public NewDeviceConfigSection NewConfiguration;

    public DeviceConfigurationFile()
    {
      NewConfiguration = new NewDeviceConfigSection();
    }

    public string Serialize()
    {
      return JsonConvert.SerializeObject(this, GetJsonSerializerSettings());
    }

    public static JsonSerializerSettings GetJsonSerializerSettings()
    {
      return new JsonSerializerSettings
      {
        DateFormatString = "yyyy-MM-dd",
        Formatting = Formatting.Indented,
        ContractResolver = new TELDEVIA.Fusion.Security.Accounts.EncryptedStringPropertyResolver(_teldeviaEncyptionKey)
      };
    }

    public static DeviceConfigurationFile Deserialize(string filename)
    {
      var settings = GetJsonSerializerSettings();
      try
      {
        // Any failure gives null instead of an exception, so callers must check for null. Failures
        // include a missing file, malformed JSON, or an absent HashSHA256 (Required.Always).
        return JsonConvert.DeserializeObject<DeviceConfigurationFile>(File.ReadAllText(filename), settings);
      }
      catch (Exception)
      {
        return null;
      }
    }

    public byte[] ComputeConfigSectionHash()
    {
      // Serialize uses a key-based resolver; this hash leaves it out, so the digest covers the
      // plain serialization of the section.
      var settings = new JsonSerializerSettings
      {
        DateFormatString = "yyyy-MM-dd",
      };
      var text = JsonConvert.SerializeObject(NewConfiguration, settings) + _teldeviaExtraSecureKey;
      // UnicodeEncoding is UTF-16 little-endian; the 32-byte result is compared byte by byte in
      // IsValid.
      var bytes = new UnicodeEncoding().GetBytes(text);
      return SHA256.Create().ComputeHash(bytes);
    }

    public bool IsValid()
    {
      // verify the required fields arent empty
      if (string.IsNullOrEmpty(NewConfiguration.Date))
        return false;

      if (string.IsNullOrEmpty(NewConfiguration.nominalFlowRateLPM))
        return false;

      if (NewConfiguration.binSizesNm.Length == 0)
        return false;

      // verify that each item hasnt been tampered with
      var computedSectionHashValue = ComputeConfigSectionHash();
      if (HashSHA256.Length != computedSectionHashValue.Length)
        return false;
      for (var i = 0; i < HashSHA256.Length; i++)
      {
        if (HashSHA256[i] != computedSectionHashValue[i])
          return false;
      }

      // Entries are checked only once the digest matches. Any empty zone name, workflow zone or
      // location, or user name rejects the file.
      foreach (Zone z in NewConfiguration.Zones)
      {
        if (z.Name.Length == 0)
          return false;
      }
      foreach (WorkflowDataModel w in NewConfiguration.Workflows)
      {
        if (w.Zone.Length == 0 || w.Location.Length == 0)
          return false;
      }
      foreach (UserAccount u in NewConfiguration.Users)
      {
        if (u.Name.Length == 0)
          return false;
      }
      return true;
    }
  }
}
