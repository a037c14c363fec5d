/*
 * Holds the data that DeviceConfigurationFile hashes and validates: three fields Json.NET requires
 * on read, plus zone, workflow and user lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TELDEVIA.Fusion.Security.Accounts;
using TELDEVIA.CC.Core.DataModels;

namespace TELDEVIA.CC.Core
{
  public class NewDeviceConfigSection
  {
    [JsonProperty(Required = Required.Always)]
    public string Date;

    [JsonProperty(Required = Required.Always)]
    public string nominalFlowRateLPM;

    [JsonProperty(Required = Required.Always)]
    public int[] binSizesNm;

    /// <summary>
    /// The lists start empty, so IsValid has nothing to check for a section read without these
    /// entries.
    /// </summary>
    List<Zone> zones = new List<Zone>();
    public List<Zone> Zones
    {
      get { return zones; }
      set { zones = value; }
    }

    List<WorkflowDataModel> workflows = new List<WorkflowDataModel>();
    public List<WorkflowDataModel> Workflows
    {
      get { return workflows; }
      set { workflows = value; }
    }

    List<UserAccount> users = new List<UserAccount>();
    public List<UserAccount> Users
    {
      get { return users; }
      set { users = value; }
    }
  }
}
