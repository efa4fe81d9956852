/*
 * Holds one invoice transaction as COM-visible properties and records which fields a caller has
 * assigned. Tracked setters call SetDirty, which creates a 28-slot flag array on first use,
 * indexed by IsDirtyenum. IsDirty reads one slot, and IsDirtyReset clears them all. When
 * GlobalVars.IsValidationOn is set, the string setters enforce maximum lengths and throw a
 * BQSDKException with Code 1000 on overflow. Most setters flag before validating, but Other1
 * through Other5 flag only after the value is stored, and the LastUpdated, LastPrintedOn and
 * LastEmailedOn setters do not flag at all.
 */
using System;
using System.Runtime.InteropServices;

namespace BillQuickSDK2013
{
    /// <summary>
    /// Designed to hold, Invoice data.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InvoiceDataTable
    {
        /// <summary>
        /// 28 members, with ordinals from 0 for transactionID to 27 for other5, which matches the
        /// array size exactly; a new member needs the literal in SetDirty raised. The lastPrintedOn
        /// slot (21) and the lastEmailedOn slot (22) are never written by any setter in this class,
        /// so IsDirty returns false for them.
        /// </summary>
        internal enum IsDirtyenum
        {
            transactionID,
            clientID,
            projectID,
            transactionInvNum,
            transactionInvSendBillFlag,
            transactionDate,
            invoiceDate,
            transactionInvDateFrom,
            transactionInvDateTo,
            transactionManInvPaidToday,
            transactionInvBillAmt,
            serviceTaxAmt,
            expTaxAmt,
            serviceAmt,
            expAmt,
            mainServiceTaxAmt,
            mainExpenseTaxAmt,
            transactionManInv,
            transactionJointInv,
            referenceNum,
            rfNumber,
            lastPrintedOn,
            lastEmailedOn,
            other1,
            other2,
            other3,
            other4,
            other5,
        };

        /// <summary>
        /// Every failing setter overwrites this field, so it only holds the latest exception
        /// thrown.
        /// </summary>
        BQSDKException objExcp;
        bool[] IsDirtyArray;

        System.Guid transactionID;
        string clientID;
        string projectID;
        string transactionInvNum;
        string transactionInvSendBillFlag;
        DateTime? transactionDate;
        DateTime? invoiceDate;
        DateTime? transactionInvDateFrom;
        DateTime? transactionInvDateTo;
        double transactionManInvPaidToday;
        double transactionInvBillAmt;
        double serviceTaxAmt;
        double expTaxAmt;
        double serviceAmt;
        double expAmt;
        double mainServiceTaxAmt;
        double mainExpenseTaxAmt;
        int transactionManInv;
        int transactionJointInv;
        /// <summary>
        /// This field, rfNumber and other1 through other5 start as empty strings rather than null,
        /// so their getters return "" on a record where they have not been assigned.
        /// </summary>
        string referenceNum = "";
        string rfNumber = "";
        DateTime? lastUpdated;
        DateTime? lastPrintedOn;
        DateTime? lastEmailedOn;
        string other1 = "";
        string other2 = "";
        string other3 = "";
        string other4 = "";
        string other5 = "";

        /// <summary>
        /// The setters shown always pass true. The array is created here on first use, so its
        /// literal size is the only link to the enum count.
        /// </summary>
        private void SetDirty(IsDirtyenum arrayIndex, bool Flag)
        {
            if (IsDirtyArray == null)
            {
                IsDirtyArray = new bool[28];
            }
            IsDirtyArray[(int)arrayIndex] = Flag;

        }

        /// <summary>
        /// Returns false for every field until a tracked setter has run, because before then the
        /// array is null.
        /// </summary>
        internal bool IsDirty(IsDirtyenum arrayIndex)
        {
            if (IsDirtyArray == null)
                return false;
            else
                return IsDirtyArray[(int)arrayIndex];
        }

        /// <summary>
        /// Does nothing if no tracked setter has run yet, because the array is only created inside
        /// SetDirty.
        /// </summary>
        internal void IsDirtyReset()
        {
            if (IsDirtyArray == null)
                return;
            // Clears the flags in place, keeping the array, so later flags go into the same 28
            // slots.
            for (int i = 0; i <= IsDirtyArray.Length - 1; i++)
            {
                IsDirtyArray[i] = false;
            }
        }

        public Guid TransactionID
        {
            get { return transactionID; }
            set
            {
                SetDirty(IsDirtyenum.transactionID, true);
                transactionID = value;
            }
        }

        /// <summary>
        /// No length check here, even with validation on, so any string or null is stored.
        /// </summary>
        public string TransactionInvSendBillFlag
        {
            get { return transactionInvSendBillFlag; }
            set
            {
                SetDirty(IsDirtyenum.transactionInvSendBillFlag, true);
                transactionInvSendBillFlag = value;
            }
        }

        public string TransactionInvNum
        {
            get { return transactionInvNum; }
            set
            {
                SetDirty(IsDirtyenum.transactionInvNum, true);
                // The flag is set before this check. A rejected value leaves TransactionInvNum
                // dirty, while transactionInvNum keeps its old value.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // Example: 95 characters pass and 96 throw Code 1000. With validation on, a
                    // null value fails at value.Length with a NullReferenceException instead.
                    if (value.Length > 95)
                    {
                        objExcp = new BQSDKException("TransactionInvNum can not exceed 95 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    transactionInvNum = value;
                }
                else
                    transactionInvNum = value;
            }
        }

        public string ProjectID
        {
            get { return projectID; }
            set
            {
                SetDirty(IsDirtyenum.projectID, true);
                // Only the length is checked here; no IDExists lookup is made for the project.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 65)
                    {
                        objExcp = new BQSDKException("ProjectID can not exceed 65 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    projectID = value;
                }
                else
                    projectID = value;
            }
        }

        public string ClientID
        {
            get { return clientID; }
            set
            {
                SetDirty(IsDirtyenum.clientID, true);
                // Like ProjectID, this has a 65-character limit and no existence lookup.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 65)
                    {
                        objExcp = new BQSDKException("ClientID can not exceed 65 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    clientID = value;
                }
                else
                    clientID = value;
            }
        }

        /// <summary>
        /// Nullable, so assigning null is accepted and still sets the flag.
        /// </summary>
        public DateTime? TransactionInvDateTo
        {
            get { return transactionInvDateTo; }
            set
            {
                SetDirty(IsDirtyenum.transactionInvDateTo, true);
                transactionInvDateTo = value;
            }
        }

        public DateTime? TransactionInvDateFrom
        {
            get { return transactionInvDateFrom; }
            set
            {
                SetDirty(IsDirtyenum.transactionInvDateFrom, true);
                transactionInvDateFrom = value;
            }
        }

        public DateTime? TransactionDate
        {
            get { return transactionDate; }
            set
            {
                SetDirty(IsDirtyenum.transactionDate, true);
                transactionDate = value;
            }
        }

        public DateTime? InvoiceDate
        {
            get { return invoiceDate; }
            set
            {
                SetDirty(IsDirtyenum.invoiceDate, true);
                invoiceDate = value;
            }
        }

        /// <summary>
        /// The amount setters store any double, including negatives, and set the flag without
        /// checking the value.
        /// </summary>
        public double TransactionManInvPaidToday
        {
            get { return transactionManInvPaidToday; }
            set
            {
                SetDirty(IsDirtyenum.transactionManInvPaidToday, true);
                transactionManInvPaidToday = value;
            }
        }

        public double TransactionInvBillAmt
        {
            get { return transactionInvBillAmt; }
            set
            {
                SetDirty(IsDirtyenum.transactionInvBillAmt, true);
                transactionInvBillAmt = value;
            }
        }

        public double ServiceTaxAmt
        {
            get { return serviceTaxAmt; }
            set
            {
                SetDirty(IsDirtyenum.serviceTaxAmt, true);
                serviceTaxAmt = value;
            }
        }

        public double ServiceAmt
        {
            get { return serviceAmt; }
            set
            {
                SetDirty(IsDirtyenum.serviceAmt, true);
                serviceAmt = value;
            }
        }

        public double MainServiceTaxAmt
        {
            get { return mainServiceTaxAmt; }
            set
            {
                SetDirty(IsDirtyenum.mainServiceTaxAmt, true);
                mainServiceTaxAmt = value;
            }
        }

        public double MainExpenseTaxAmt
        {
            get { return mainExpenseTaxAmt; }
            set
            {
                SetDirty(IsDirtyenum.mainExpenseTaxAmt, true);
                mainExpenseTaxAmt = value;
            }
        }

        public double ExpTaxAmt
        {
            get { return expTaxAmt; }
            set
            {
                SetDirty(IsDirtyenum.expTaxAmt, true);
                expTaxAmt = value;
            }
        }

        public double ExpAmt
        {
            get { return expAmt; }
            set
            {
                SetDirty(IsDirtyenum.expAmt, true);
                expAmt = value;
            }
        }

        public int TransactionManInv
        {
            get { return transactionManInv; }
            set
            {
                // A plain int with no range check, so values other than 0 and 1 are stored as
                // given.
                SetDirty(IsDirtyenum.transactionManInv, true);
                transactionManInv = value;
            }
        }

        public int TransactionJointInv
        {
            get { return transactionJointInv; }
            set
            {
                SetDirty(IsDirtyenum.transactionJointInv, true);
                transactionJointInv = value;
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
        /// Optional. Can contain 50 characters.
        /// </summary>
        public string ReferenceNum
        {
            get { return referenceNum; }
            set 
            {
                // Flagged before validation, so a 51-character value throws Code 1000 but still
                // leaves ReferenceNum marked dirty.
                SetDirty(IsDirtyenum.referenceNum, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("ReferenceNum can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    referenceNum = value;
                }
                else
                    referenceNum = value;
            }
        }

        public string RFNumber
        {
            get { return rfNumber; }
            set 
            {
                // Same order as ReferenceNum: the flag is set first, then the 50-character limit
                // is checked.
                SetDirty(IsDirtyenum.rfNumber, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("RFNumber can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    rfNumber = value;
                }
                else
                    rfNumber = value;
            }
        }

        /// <summary>
        /// Has an enum slot, but this setter does not call SetDirty, so assigning it leaves IsDirty
        /// for lastPrintedOn false.
        /// </summary>
        public DateTime? LastPrintedOn
        {
            get { return lastPrintedOn; }
            set { lastPrintedOn = value; }
        }

        /// <summary>
        /// Same as LastPrintedOn: the lastEmailedOn slot exists, but this setter never sets it.
        /// </summary>
        public DateTime? LastEmailedOn
        {
            get { return lastEmailedOn; }
            set { lastEmailedOn = value; }
        }

        /// <summary>
        /// Optional. Can contain 50 characters.
        /// </summary>
        public string Other1
        {
            get { return other1; }
            set 
            {
                // Validation runs before the flag is set. An over-long value throws without
                // marking other1 dirty, so IsDirty(other1) stays as it was. Example: 51 characters
                // throw Code 1000 with the flag unchanged, while 50 characters are stored and then
                // flagged.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("Other1 can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    other1 = value;
                }
                else
                {
                    other1 = value;
                }
                // Reached only after a successful store, whether or not validation was on.
                SetDirty(IsDirtyenum.other1, true);
            }
        }

        /// <summary>
        /// Optional. Can contain 50 characters.
        /// </summary>
        public string Other2
        {
            get { return other2; }
            set 
            {
                // Same order as Other1: a rejected value neither changes other2 nor sets its flag.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("Other2 can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    other2 = value;
                }
                else
                {
                    other2 = value;
                }
                // Flagged only after a successful store, so a rejected value leaves other2's flag
                // unchanged.
                SetDirty(IsDirtyenum.other2, true);
            }
        }

        /// <summary>
        /// Optional. Can contain 50 characters.
        /// </summary>
        public string Other3
        {
            get { return other3; }
            set 
            {
                // Same order as Other1: a rejected value neither changes other3 nor sets its flag.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("Other3 can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    other3 = value;
                }
                else
                {
                    other3 = value;
                }
                // Flagged only after a successful store, so a rejected value leaves other3's flag
                // unchanged.
                SetDirty(IsDirtyenum.other3, true);
            }
        }

        /// <summary>
        /// Optional. Can contain 50 characters.
        /// </summary>
        public string Other4
        {
            get { return other4; }
            set 
            {
                // Same order as Other1: a rejected value neither changes other4 nor sets its flag.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("Other4 can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    other4 = value;
                }
                else
                {
                    other4 = value;
                }
                // Flagged only after a successful store, so a rejected value leaves other4's flag
                // unchanged.
                SetDirty(IsDirtyenum.other4, true);
            }
        }

        /// <summary>
        /// Optional. Can contain 50 characters.
        /// </summary>
        public string Other5
        {
            get { return other5; }
            set 
            {
                // Same order as Other1: a rejected value neither changes other5 nor sets its flag.
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 50)
                    {
                        objExcp = new BQSDKException("Other5 can not exceed 50 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    other5 = value;
                }
                else
                {
                    other5 = value;
                }
                // The last slot in the array; a successful assignment sets ordinal 27.
                SetDirty(IsDirtyenum.other5, true);
            }
        }
    }
}
