/*
 * Holds one activity record as COM-visible properties and records which of them a caller has
 * assigned. Each tracked setter first calls SetDirty, which creates a 15-slot flag array on first
 * use and sets the slot for that field's IsDirtyenum ordinal, and then stores the value. When
 * GlobalVars.IsValidationOn is set, the string setters also enforce a maximum length and throw a
 * BQSDKException with Code 1000 on overflow. IsDirty reads one flag, and IsDirtyReset clears them
 * all while keeping the array. LastUpdated is the one property with no flag.
 */
using System;
using System.Runtime.InteropServices;

namespace BillQuickSDK2013
{
    /// <summary>
    /// Designed to hold, activity data.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ActivityDataTable
    {
        /// <summary>
        /// Each member's ordinal is its slot in IsDirtyArray, from aC_Memo at 0 to defaultGroupID
        /// at 14. That is 15 members, which matches the array size in SetDirty exactly, so a new
        /// member also needs that literal raised or its setter will index past the end.
        /// </summary>
        internal enum IsDirtyenum
        {
            aC_Memo,
            activitySub,
            activityCode,
            activityBillable,
            tax1_Rate,
            tax2_Rate,
            tax3_Rate,
            activityDescription,
            aC_CostRate,
            aC_BillRate,
            aC_MinHours,
            isInActive,
            activityID,
            OTBR,
            defaultGroupID,
        };

        /// <summary>
        /// Every failing setter reuses this field, so it only ever holds the most recently thrown
        /// exception.
        /// </summary>
        BQSDKException objExcp;
        /// <summary>
        /// Created on the first setter call. Until then IsDirty is false for every field and
        /// IsDirtyReset does nothing.
        /// </summary>
        bool[] IsDirtyArray;

        string aC_Memo;
        string activitySub;
        string activityCode;
        int activityBillable;
        double tax1_Rate;
        double tax2_Rate;
        double tax3_Rate;
        string activityDescription;
        double aC_CostRate;
        double aC_BillRate;
        double aC_MinHours;
        int isInActive;
        string activityID;
        /// <summary>
        /// Starts as "ALL", so a record that never assigns DefaultGroupID still carries a value
        /// while its dirty flag stays false.
        /// </summary>
        string defaultGroupID = "ALL";
        double OTBR;
        DateTime? lastUpdated;

        /// <summary>
        /// The setters shown always pass true. Because the array is created here rather than in a
        /// constructor, its literal size is the only thing tying it to the enum.
        /// </summary>
        private void SetDirty(IsDirtyenum arrayIndex, bool Flag)
        {
            if (IsDirtyArray == null)
            {
                IsDirtyArray = new bool[15];
            }
            IsDirtyArray[(int)arrayIndex] = Flag;

        }

        /// <summary>
        /// Returns false for every field until some tracked setter has run, because before then the
        /// array does not exist.
        /// </summary>
        internal bool IsDirty(IsDirtyenum arrayIndex)
        {
            if (IsDirtyArray == null)
                return false;
            else
                return IsDirtyArray[(int)arrayIndex];
        }

        /// <summary>
        /// Does nothing on a fresh record, where the array is still null.
        /// </summary>
        internal void IsDirtyReset()
        {
            if (IsDirtyArray == null)
                return;
            // Clears the flags in place instead of setting the array back to null, so later calls
            // to SetDirty and IsDirty keep using the same array.
            for (int i = 0; i <= IsDirtyArray.Length - 1; i++)
            {
                IsDirtyArray[i] = false;
            }
        }

        /// <summary>
        /// Optional. Sets the OTBillRate for a particular activity.
        /// </summary>
        public double OTBillRate
        {
            get { return OTBR; }
            set 
            {
                // Like every tracked setter here, this flags the field on assignment even when the
                // new value equals the old one, so a flag means the field was assigned, not that
                // it changed.
                SetDirty(IsDirtyenum.OTBR, true);
                OTBR = value; 
            }
        }

        public string ActivityID
        {
            get { return activityID; }
            set
            {
                // The flag is set before validation. A value rejected for length still leaves
                // ActivityID marked dirty, while activityID keeps its previous value.
                SetDirty(IsDirtyenum.activityID, true);
                // With validation off, any length and null are stored as given. With it on, a null
                // value fails at value.Length with a NullReferenceException rather than a
                // BQSDKException.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // Example: a 32-character ID throws with Code 1000, while exactly 31
                    // characters is accepted.
                    if (value.Length > 31)
                    {
                        objExcp = new BQSDKException("ActivityID can not exceed 31 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    activityID = value;
                }
                else
                    activityID = value;
            }
        }

        public string ActivityCode
        {
            get { return activityCode; }
            set
            {
                SetDirty(IsDirtyenum.activityCode, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // The limit here is 15 characters, the same as ActivitySub and DefaultGroupID,
                    // so a 16-character code throws.
                    if (value.Length > 15)
                    {
                        objExcp = new BQSDKException("ActivityCode can not exceed 15 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    activityCode = value;
                }
                else
                    activityCode = value;
            }
        }

        public string ActivitySub
        {
            get { return activitySub; }
            set
            {
                SetDirty(IsDirtyenum.activitySub, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 15)
                    {
                        objExcp = new BQSDKException("ActivitySub can not exceed 15 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    activitySub = value;
                }
                else
                    activitySub = value;
            }
        }

        public string AC_Memo
        {
            get { return aC_Memo; }
            set
            {
                SetDirty(IsDirtyenum.aC_Memo, true);
                // No length check, even with validation on, so any string or null is stored.
                aC_Memo = value;
            }
        }

        public double Tax1_Rate
        {
            get { return tax1_Rate; }
            set
            {
                SetDirty(IsDirtyenum.tax1_Rate, true);
                tax1_Rate = value;
            }
        }

        public int ActivityBillable
        {
            get { return activityBillable; }
            set
            {
                SetDirty(IsDirtyenum.activityBillable, true);
                activityBillable = value;
            }
        }

        public double Tax2_Rate
        {
            get { return tax2_Rate; }
            set
            {
                SetDirty(IsDirtyenum.tax2_Rate, true);
                tax2_Rate = value;
            }
        }

        public double Tax3_Rate
        {
            get { return tax3_Rate; }
            set
            {
                SetDirty(IsDirtyenum.tax3_Rate, true);
                tax3_Rate = value;
            }
        }

        public string ActivityDescription
        {
            get { return activityDescription; }
            set
            {
                SetDirty(IsDirtyenum.activityDescription, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // The widest limit in this class: 100 characters pass and 101 throw Code 1000.
                    if (value.Length > 100)
                    {
                        objExcp = new BQSDKException("ActivityDescription can not exceed 100 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    activityDescription = value;
                }
                else
                    activityDescription = value;
            }
        }

        public double AC_CostRate
        {
            get { return aC_CostRate; }
            set
            {
                SetDirty(IsDirtyenum.aC_CostRate, true);
                aC_CostRate = value;
            }
        }

        public double AC_BillRate
        {
            get { return aC_BillRate; }
            set
            {
                SetDirty(IsDirtyenum.aC_BillRate, true);
                aC_BillRate = value;
            }
        }

        public double AC_MinHours
        {
            get { return aC_MinHours; }
            set
            {
                SetDirty(IsDirtyenum.aC_MinHours, true);
                aC_MinHours = value;
            }
        }

        public int IsInActive
        {
            get { return isInActive; }
            set
            {
                SetDirty(IsDirtyenum.isInActive, true);
                isInActive = value;
            }
        }

        /// <summary>
        /// Not tracked. Assigning it never calls SetDirty, and IsDirtyenum has no member for it.
        /// </summary>
        public DateTime? LastUpdated
        {
            get { return lastUpdated; }
            set { lastUpdated = value; }
        }

        /// <summary>
        /// Optionl. Default ALL
        /// </summary>
        public string DefaultGroupID
        {
            get { return defaultGroupID; }
            set 
            {
                // Flagged even when the value assigned is "ALL", so IsDirty reports true although
                // the stored value matches the default.
                SetDirty(IsDirtyenum.defaultGroupID, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 15)
                    {
                        objExcp = new BQSDKException("DefaultGroupID can not exceed 15 characters.");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    defaultGroupID = value;
                }
                else
                    defaultGroupID = value;
            }
        }
    }
}
