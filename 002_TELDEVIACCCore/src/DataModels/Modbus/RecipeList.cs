/*
 * Keeps recipes in fixed positions where an entry with IsValid false is a free slot. Adding fills
 * the first free slot in place and removing blanks the name, so neither changes Count. Find
 * returns a list position, while GetId returns the RecipeId stored in the matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.DataModels.Modbus
{
    public class RecipeList : List<IRecipe>
    {
        public RecipeList(IEnumerable<IRecipe> collection) : base(collection) { }
        public RecipeList() : base() { }
        public RecipeList(int count) : base(count) { }

        public int AddNew()
        {
            // Only reports the first free position, or -1 if there is none, without changing
            // anything.
            return FindIndex(r => r.IsValid == false);
        }

        public int AddNew(ModbusMap2Recipe recipe)
        {
            int index = FindIndex(r => r.IsValid == false);

            if (index != -1)
            {
                // The slot must be a ModbusMap2Recipe or the cast throws. It is also marked
                // Modified so that GetModified picks it up.
                ModbusMap2Recipe newRecipe = (ModbusMap2Recipe)this[index];
                newRecipe.Modified = true;
                newRecipe.AlarmThresholdMode = recipe.AlarmThresholdMode;
                newRecipe.Cycles = recipe.Cycles;
                newRecipe.DelayTime = recipe.DelayTime;
                newRecipe.HoldTime = recipe.HoldTime;
                newRecipe.Name = recipe.Name;
                newRecipe.SampleTime = recipe.SampleTime;
                newRecipe.SamplingMode = recipe.SamplingMode;
                newRecipe.VolumeDisplayUnit = recipe.VolumeDisplayUnit;
                // Each copy uses the destination's length, so every source array must be at least
                // that long or Array.Copy throws.
                Array.Copy(recipe.ChannelEnable, newRecipe.ChannelEnable, newRecipe.ChannelEnable.Length);
                Array.Copy(recipe.AlarmThreshold, newRecipe.AlarmThreshold, newRecipe.AlarmThreshold.Length);
                Array.Copy(recipe.ChannelSizes, newRecipe.ChannelSizes, newRecipe.ChannelSizes.Length);
                Array.Copy(recipe.AlarmEnable, newRecipe.AlarmEnable, newRecipe.AlarmEnable.Length);
            }

            return index;
        }

        public int Find(string name)
        {
            return FindIndex(r => r.Name.Equals(name));
        }

        public void Remove(int recipeId)
        {
            // recipeId is used as a list position. Clearing Modified keeps the freed slot out of
            // GetModified.
            this[recipeId].Name = string.Empty;
            this[recipeId].Modified = false;
        }

        public int GetId(string name)
        {
            var res = FindIndex(r => r.Name.Equals(name));

            if (res != -1 && res < this.Count)
                return this[res].RecipeId;

            else
                return -1;
        }

        public List<IRecipe> GetModified()
        {
            return FindAll(recipe => recipe.Modified);
        }

        public List<IRecipe> GetValid()
        {
            return FindAll(recipe => recipe.IsValid);
        }
    }
}
