/*
 * Holds one expense log entry as COM-visible properties and records which fields a caller has
 * assigned. Every property setter except LastUpdated's calls SetDirty before storing. SetDirty
 * creates a 32-slot flag array on first use and sets the slot at that field's IsDirtyenum ordinal;
 * IsDirty reads one slot, and IsDirtyReset clears them all. When GlobalVars.IsValidationOn is set,
 * the employee, project and expense ID setters check the length first and then ask
 * GlobalVars.IDExists about the value, so those IDs must already be known before the entry refers
 * to them. The same three IDs, and ELDate, throw from their getters while unassigned.
 */
using System;
using System.Runtime.InteropServices;

namespace BillQuickSDK2013
{
    /// <summary>
    /// Designed to hold, expense data.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExpenseLogDataTable
    {
        /// <summary>
        /// 31 members, with ordinals from 0 for eLID to 30 for expenseAccountID. SetDirty allocates
        /// 32 slots, so slot 31 belongs to no field, and a new member must keep its ordinal below
        /// the array size.
        /// </summary>
        internal enum IsDirtyenum
        {
            eLID,
            employeeID,
            projectID,
            expID,
            eLDescription,
            eLCost,
            eLMarkup,
            eLBillable,
            eLChgAmt,
            eLMemo,
            eLBilled,
            eLDate,
            transactionID,
            eLUnits,
            eLPosted,
            eLTax1,
            eLTax2,
            eLTax3,
            reimbursable,
            eLPaid,
            isProduct,
            approvedBy,
            approvalStatus,
            wUD,
            showMemoOnInvoice,
            classification,
            purchaseTaxRate,
            currencyID,
            currencyMultiplier,
            incomeAccountID,
            expenseAccountID,
        };

        BQSDKException objExcp;
        /// <summary>
        /// Stays null until the first tracked setter runs. Until then IsDirty reports false for
        /// every field.
        /// </summary>
        bool[] IsDirtyArray;

        System.Guid eLID;
        string employeeID;
        string projectID;
        string expID;
        string eLDescription;
        double eLCost;
        double eLMarkup;
        int eLBillable;
        double eLChgAmt;
        string eLMemo;
        /// <summary>
        /// Defaults to Billed.N, the member whose value is 0, until ELBilled is assigned.
        /// </summary>
        Billed eLBilled;
        DateTime? eLDate;
        System.Guid transactionID;
        double eLUnits;
        int eLPosted;
        double eLTax1;
        double eLTax2;
        double eLTax3;
        int reimbursable;
        int eLPaid;
        int isProduct;
        string approvedBy;
        /// <summary>
        /// An entry that never sets ApprovalStatus reads NotSubmitted, the member whose value is 0.
        /// </summary>
        approveStatus approvalStatus;
        double wUD;
        DateTime? lastUpdated;
        /// <summary>
        /// Defaults to -1 rather than 0. A record that never sets ShowMemoOnInvoice keeps -1, and
        /// its flag stays false.
        /// </summary>
        int showMemoOnInvoice = -1;
        string classification;
        double purchaseTaxRate;
        System.Guid? currencyID;
        double currencyMultiplier;
        string incomeAccountID;
        string expenseAccountID;

        /// <summary>
        /// Because of lazy allocation, an untouched record has no array at all. The literal 32 must
        /// stay at least equal to the enum member count.
        /// </summary>
        private void SetDirty(IsDirtyenum arrayIndex, bool Flag)
        {
            if (IsDirtyArray == null)
            {
                IsDirtyArray = new bool[32];
            }
            IsDirtyArray[(int)arrayIndex] = Flag;

        }

        /// <summary>
        /// Any flag reads false before the first setter call, whether or not the field holds a
        /// default value such as showMemoOnInvoice's -1.
        /// </summary>
        internal bool IsDirty(IsDirtyenum arrayIndex)
        {
            if (IsDirtyArray == null)
                return false;
            else
                return IsDirtyArray[(int)arrayIndex];
        }

        /// <summary>
        /// Clears all flags after the record has been saved, so later saves only carry new changes.
        /// On a fresh record IsDirtyArray is still null and there is nothing to clear.
        /// </summary>
        internal void IsDirtyReset()
        {
            if (IsDirtyArray == null)
                return;
            // Walks every slot, including the last one, which no enum member maps to.
            for (int i = 0; i <= IsDirtyArray.Length - 1; i++)
            {
                IsDirtyArray[i] = false;
            }
        }

        /// <summary>
        /// No validation. An entry that never sets ELID keeps Guid.Empty, and its flag stays false.
        /// </summary>
        public Guid ELID
        {
            get { return eLID; }
            set 
            {
                SetDirty(IsDirtyenum.eLID, true);
                eLID = value; 
            }
        }
        public string EmployeeID
        {
            get
            {
                // Null and empty both count as unassigned, so reading EmployeeID before a
                // non-empty value is stored throws with Code 1011.
                if (employeeID == null || employeeID == string.Empty)
                {
                    objExcp = new BQSDKException("Employee ID not assigned");
                    objExcp.Code = 1011;
                    throw objExcp;
                }
                return employeeID;
            }
            set
            {
                // Flagged before validation. A value rejected by the length or existence check
                // still marks the field dirty, while employeeID keeps its old value.
                SetDirty(IsDirtyenum.employeeID, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // With validation on, a null value fails here with a NullReferenceException
                    // before either BQSDKException can be built.
                    if (value.Length > 65)
                    {
                        objExcp = new BQSDKException("EmployeeID can not exceed 65 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    // Only a result of exactly zero counts as missing and throws Code 1012; any
                    // other result lets the ID through.
                    if (GlobalVars.IDExists("Employee", "EmployeeID", value) == 0)
                    {
                        objExcp = new BQSDKException("EmployeeID does not exist, please transfer its details first.");
                        objExcp.Code = 1012;
                        throw objExcp;
                    }
                    employeeID = value;
                }
                else
                    employeeID = value;
            }
        }

        public string ProjectID
        {
            get 
            {
                // Same unassigned rule as EmployeeID, but thrown with Code 1012.
                if (projectID == null || projectID == string.Empty)
                {
                    objExcp = new BQSDKException("Project ID not assigned");
                    objExcp.Code = 1012;
                    throw objExcp;
                }
                return projectID; 
            }
            set
            {
                SetDirty(IsDirtyenum.projectID, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    if (value.Length > 65)
                    {
                        objExcp = new BQSDKException("Project ID can not exceed 65 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    // The length is checked before this lookup, so an over-long ID fails with Code
                    // 1000 without IDExists ever being called; a zero result here throws Code
                    // 1011.
                    if (GlobalVars.IDExists("Project", "ProjectID", value) == 0)
                    {
                        objExcp = new BQSDKException("Project ID does not exist, please transfer its details first.");
                        objExcp.Code = 1011;
                        throw objExcp;
                    }
                    projectID = value;
                }
                else
                    projectID = value; 
            }
        }

        public string ExpenseID
        {
            get 
            {
                // Comparing with "" matches string.Empty, so this behaves like the other ID
                // getters and throws Code 1012.
                if (expID == null || expID == "")
                {
                    objExcp = new BQSDKException("Expense ID not assigned");
                    objExcp.Code = 1012;
                    throw objExcp;
                }
                return expID; 
            }
            set
            {
                SetDirty(IsDirtyenum.expID, true) ;
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // The expense ID allows 31 characters, fewer than the 65 allowed for the
                    // employee and project IDs.
                    if (value.Length > 31)
                    {
                        objExcp = new BQSDKException("Expense ID can not exceed 31 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    // The value must be found by IDExists under "Expense" and "ExpID"; a zero
                    // result throws Code 1011.
                    if (GlobalVars.IDExists("Expense", "ExpID", value) == 0)
                    {
                        objExcp = new BQSDKException("Expense ID does not exist, please transfer its details first.");
                        objExcp.Code = 1011;
                        throw objExcp;
                    }
                    expID = value;
                }
                else
                    expID = value;
            }
        }

        public string ELDescription
        {
            get { return eLDescription; }
            set
            {
                SetDirty(IsDirtyenum.eLDescription, true);
                if (GlobalVars.IsValidationOn)          //structure:name:length:isneednullcheck:checkval:table/view:field/column
                {
                    // Example: a 101-character description throws Code 1000, and because the flag
                    // was set first, ELDescription still reports dirty.
                    if (value.Length > 100)
                    {
                        objExcp = new BQSDKException("Expense Description can not exceed 100 characters");
                        objExcp.Code = 1000;
                        throw objExcp;
                    }
                    eLDescription = value;
                }
                else
                    eLDescription = value;
            }
        }

        public double ELCost
        {
            get { return eLCost; }
            set
            {
                SetDirty(IsDirtyenum.eLCost, true);
                eLCost = value;
            }
        }

        public double ELMarkup
        {
            get { return eLMarkup; }
            set
            {
                SetDirty(IsDirtyenum.eLMarkup, true);
                eLMarkup = value;
            }
        }

        public int ELBillable
        {
            get { return eLBillable; }
            set
            {
                SetDirty(IsDirtyenum.eLBillable, true);
                eLBillable = value;
            }
        }

        public double ELChgAmt
        {
            get { return eLChgAmt; }
            set
            {
                SetDirty(IsDirtyenum.eLChgAmt, true);
                eLChgAmt = value;
            }
        }

        public string ELMemo
        {
            get { return eLMemo; }
            set
            {
                SetDirty(IsDirtyenum.eLMemo, true);
                eLMemo = value;
            }
        }

        public Billed ELBilled
        {
            get { return eLBilled; }
            set
            {
                SetDirty(IsDirtyenum.eLBilled, true);
                eLBilled = value;
            }
        }

        /// <summary>
        /// The explicit values fix the stored integers at 0, 1 and 2, so reordering the members
        /// does not change which number maps to which member.
        /// </summary>
        public enum Billed
        {
            N = 0,
            L = 1, 
            P = 2,
        }

        public DateTime? ELDate
        {
            get
            {
                // Only null counts as unassigned. The setter accepts null, so assigning null marks
                // ELDate dirty and still makes this getter throw Code 1012.
                if (eLDate == null)
                {
                    objExcp = new BQSDKException("ExpenseLog Entry Date not assigned");
                    objExcp.Code = 1012;
                    throw objExcp;
                }
                return eLDate;
            }
            set
            {
                SetDirty(IsDirtyenum.eLDate, true);
                eLDate = value;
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

        public double ELUnits
        {
            get { return eLUnits; }
            set
            {
                SetDirty(IsDirtyenum.eLUnits, true);
                eLUnits = value;
            }
        }

        public int ELPosted
        {
            get { return eLPosted; }
            set
            {
                SetDirty(IsDirtyenum.eLPosted, true);
                eLPosted = value;
            }
        }

        public double ELTax1
        {
            get { return eLTax1; }
            set
            {
                SetDirty(IsDirtyenum.eLTax1, true);
                eLTax1 = value;
            }
        }

        public double ELTax2
        {
            get { return eLTax2; }
            set
            {
                SetDirty(IsDirtyenum.eLTax2, true);
                eLTax2 = value;
            }
        }

        public double ELTax3
        {
            get { return eLTax3; }
            set
            {
                SetDirty(IsDirtyenum.eLTax3, true);
                eLTax3 = value;
            }
        }

        public int Reimbursable
        {
            get { return reimbursable; }
            set
            {
                SetDirty(IsDirtyenum.reimbursable, true);
                reimbursable = value;
            }
        }

        public int ELPaid
        {
            get { return eLPaid; }
            set
            {
                SetDirty(IsDirtyenum.eLPaid, true);
                eLPaid = value;
            }
        }

        public int IsProduct
        {
            get { return isProduct; }
            set
            {
                SetDirty(IsDirtyenum.isProduct, true);
                isProduct = value;
            }
        }

        public string ApprovedBy
        {
            get { return approvedBy; }
            set
            {
                SetDirty(IsDirtyenum.approvedBy, true);
                approvedBy = value;
            }
        }

        public approveStatus ApprovalStatus
        {
            get { return approvalStatus; }
            set
            {
                SetDirty(IsDirtyenum.approvalStatus, true);
                approvalStatus = value;
            }
        }

        /// <summary>
        /// The explicit values keep 0, 1 and 2 bound to these members even if they are reordered.
        /// </summary>
        public enum approveStatus
        {
            NotSubmitted = 0,
            Submitted = 1,
            Approved = 2,
        }

        /// <summary>
        /// Private, so callers outside this class cannot assign it, and the wUD flag can only be
        /// set from inside the class.
        /// </summary>
        private double WUD
        {
            get { return wUD; }
            set
            {
                SetDirty(IsDirtyenum.wUD, true);
                wUD = value;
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

        public int ShowMemoOnInvoice
        {
            get { return showMemoOnInvoice; }
            set { 
                SetDirty(IsDirtyenum.showMemoOnInvoice, true);
                showMemoOnInvoice = value; 
            }
        }

        public string Classification
        {
            get { return classification; }
            set 
            {
                SetDirty(IsDirtyenum.classification, true);
                classification = value; 
            }
        }

        public double PurchaseTaxRate
        {
            get { return purchaseTaxRate; }
            set
            {
                SetDirty(IsDirtyenum.purchaseTaxRate, true);
                purchaseTaxRate = value;
            }
        }

        /// <summary>
        /// Null is an allowed assignment and still sets the currencyID flag, so a dirty flag does
        /// not imply that a currency is present.
        /// </summary>
        public Guid? CurrencyID
        {
            get { return currencyID; }
            set
            {
                SetDirty(IsDirtyenum.currencyID, true);
                currencyID = value;
            }
        }

        /// <summary>
        /// Stored as given with no range check, so zero or negative multipliers are accepted.
        /// </summary>
        public double CurrencyMultiplier
        {
            get { return currencyMultiplier; }
            set
            {
                SetDirty(IsDirtyenum.currencyMultiplier, true);
                currencyMultiplier = value;
            }
        }

        public string IncomeAccountID
        {
            get { return incomeAccountID; }
            set
            {
                SetDirty(IsDirtyenum.incomeAccountID, true);
                incomeAccountID = value;
            }
        }

        public string ExpenseAccountID
        {
            get { return expenseAccountID; }
            set
            {
                SetDirty(IsDirtyenum.expenseAccountID, true);
                expenseAccountID = value;
            }
        }
    }
}
