using TELDEVIA.CC.Core.CleanRoomStandards;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels
{
    /// <summary>
    /// A zone as configured on the device. Equality covers every configured field and the location
    /// set, so two zones are equal only when they would produce the same configuration.
    /// </summary>
    [System.Serializable]
    public class Zone : INameable
    {
        /// <summary>
        /// Constants that represent the maximum number of data records ConfigData will read and write from Modbus
        /// at any one time
        /// </summary>
        public const int MaxZoneDataRecordReadsinJSON = 10;
        public const int MaxZoneDataRecordWritesinJSON = 1;

        public string Name { get; set; }

        public ZoneType ZoneType { get; set; }

        public long ID { get; set; }

        public Recipe Recipe { get; set; }

        public override string ToString()
        {
            // Name must be set here. A '|' in the name is shown as a space.
            return Name.Replace('|', ' ');
        }

        public StandardType? Standard { get; set; }

        public int? AsBuildClass { get; set; }

        public int? AtRestClass { get; set; }

        public int? OperationClass { get; set; }

        /// <summary>
        /// Based on status, returns the ISO14A classification for the zone
        /// </summary>
        /// <param name="status">the status of interest</param>
        /// <returns>the iso classification for the zone</returns>
        public int GetClassIndexForSamplingStatus(RecipeStatus status)
        {
            // Returns 0 for Idle, for any status not listed, and when the class for that status is
            // unset.
            int classification = 0;
            switch (status)
            {
                case RecipeStatus.Idle:
                    break;

                case RecipeStatus.AsBuilt:
                    classification = AsBuildClass.GetValueOrDefault();
                    break;

                case RecipeStatus.AtRest:
                    classification = AtRestClass.GetValueOrDefault();
                    break;

                case RecipeStatus.InOperation:
                    classification = OperationClass.GetValueOrDefault();
                    break;

                default:
                    break;
            }
            return classification;
        }

        /// <summary>
        ///   Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        ///   true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var other = obj as Zone;

            // Null and non-Zone objects are never equal.
            return (other != null) && Equals(other);
        }

        /// <summary>
        /// Determine if this is equal to another zone. Equality is defined as having the exact same
        /// information since it gets bundled into one object for configuration
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>true if equivalent, false if not</returns>
        protected bool Equals(Zone obj)
        {
            if (obj == null)
            {
                return false;
            }

            bool isEqual = true;
            isEqual &= Name == obj.Name;
            isEqual &= ZoneType == obj.ZoneType;
            // HasValue is compared as well, so an unset value and 0 count as different.
            isEqual &= Standard.GetValueOrDefault() == obj.Standard.GetValueOrDefault() && Standard.HasValue == obj.Standard.HasValue;
            isEqual &= AsBuildClass.GetValueOrDefault() == obj.AsBuildClass.GetValueOrDefault() && AsBuildClass.HasValue == obj.AsBuildClass.HasValue;
            isEqual &= AtRestClass.GetValueOrDefault() == obj.AtRestClass.GetValueOrDefault() && AtRestClass.HasValue == obj.AtRestClass.HasValue;
            isEqual &= OperationClass.GetValueOrDefault() == obj.OperationClass.GetValueOrDefault() && OperationClass.HasValue == obj.OperationClass.HasValue;
            // ID and Recipe play no part in equality.
            isEqual &= Area == obj.Area;
            isEqual &= AreaUnits == obj.AreaUnits;
            isEqual &= LargestParticle.GetValueOrDefault() == obj.LargestParticle.GetValueOrDefault() && LargestParticle.HasValue == obj.LargestParticle.HasValue;

            // Lists of different length are unequal. Otherwise order is ignored, and each entry
            // only has to appear somewhere in the other list. For example, [a, a, b] and [a, b, b]
            // compare equal.
            if (this.Locations.Count != obj.Locations.Count)
            {
                return false;
            }
            foreach (var loc in Locations)
            {
                isEqual &= obj.Locations.Contains(loc);
            }
            return isEqual;


        }

        public double Area { get; set; }

        public ushort AreaUnits { get; set; }

        public double? LargestParticle { get; set; }
        /// <summary>
        /// Starts empty so that Equals can read Count on a zone that has just been constructed.
        /// </summary>
        public System.Collections.Generic.List<Location> Locations { get; set; } = new System.Collections.Generic.List<Location>();

    }
}
