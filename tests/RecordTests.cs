/*
 * Checks the three record classes against a fresh in-memory SQLite database built from schema.sql
 * for each test. Each test gets its own constructor run, which seeds one employee, project and
 * expense ID and points GlobalVars at the connection. The tests cover stored values, length limits
 * with code 1000, ID lookups and unassigned reads with codes 1011 and 1012, and the validation
 * switch.
 */
using System;
using System.IO;
using BillQuickSDK2013;
using Microsoft.Data.Sqlite;
using Xunit;

// GlobalVars is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataTables.Tests
{
    public class RecordTests : IDisposable
    {
        /// <summary>
        /// The in-memory database lives only while this connection is open, so closing it in
        /// Dispose discards every row a test added.
        /// </summary>
        readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");

        public RecordTests()
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
            command.ExecuteNonQuery();
            // The quote in this ID means the expense test passes only if IDExists binds the value
            // as a parameter rather than pasting it into the SQL.
            Insert("Employee", "O'Neil");
            Insert("Project", "P-100");
            Insert("Expense", "MILEAGE");
            // This is set last so the ID lookups never see a half-built database, and each test
            // replaces the connection left by the previous one.
            GlobalVars.Connection = connection;
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        void Insert(string table, string id)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = "INSERT INTO " + table + " VALUES (@id)";
            command.Parameters.AddWithValue("@id", id);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Assert.Throws returns the caught exception, so its Code can be compared as well as its
        /// type.
        /// </summary>
        static void AssertCode(int code, Action action)
        {
            Assert.Equal(code, Assert.Throws<BQSDKException>(action).Code);
        }

        /// <summary>
        /// For limit 15, fifteen x's must be stored and read back unchanged, and sixteen y's must
        /// throw code 1000.
        /// </summary>
        static void AssertLimit(int limit, Action<string> set, Func<string> get)
        {
            set(new string('x', limit));
            Assert.Equal(new string('x', limit), get());
            AssertCode(1000, () => set(new string('y', limit + 1)));
        }

        [Fact]
        public void ActivityRecordHoldsWhatTheCallerSets()
        {
            ActivityDataTable activity = new ActivityDataTable();
            activity.ActivityID = "DESIGN";
            activity.ActivityCode = "D-01";
            activity.ActivityDescription = "Design work";
            activity.AC_BillRate = 120.5;

            Assert.Equal("DESIGN", activity.ActivityID);
            Assert.Equal("D-01", activity.ActivityCode);
            Assert.Equal("Design work", activity.ActivityDescription);
            Assert.Equal(120.5, activity.AC_BillRate);
        }

        [Fact]
        public void InvoiceRecordHoldsWhatTheCallerSets()
        {
            InvoiceDataTable invoice = new InvoiceDataTable();
            invoice.ClientID = "ACME";
            invoice.ProjectID = "P-100";
            invoice.TransactionInvNum = "INV-0001";
            invoice.InvoiceDate = new DateTime(2026, 12, 1);
            invoice.TransactionInvBillAmt = 950.25;
            invoice.Other1 = "net 30";

            Assert.Equal("ACME", invoice.ClientID);
            Assert.Equal("P-100", invoice.ProjectID);
            Assert.Equal("INV-0001", invoice.TransactionInvNum);
            Assert.Equal(new DateTime(2026, 12, 1), invoice.InvoiceDate);
            Assert.Equal(950.25, invoice.TransactionInvBillAmt);
            Assert.Equal("net 30", invoice.Other1);
        }

        [Fact]
        public void ExpenseLogRecordTakesIDsThatAreInTheDatabase()
        {
            ExpenseLogDataTable expense = new ExpenseLogDataTable();
            expense.EmployeeID = "O'Neil";
            expense.ProjectID = "P-100";
            expense.ExpenseID = "MILEAGE";
            expense.ELDate = new DateTime(2026, 12, 2);
            expense.ELCost = 42.75;

            Assert.Equal("O'Neil", expense.EmployeeID);
            Assert.Equal("P-100", expense.ProjectID);
            Assert.Equal("MILEAGE", expense.ExpenseID);
            Assert.Equal(new DateTime(2026, 12, 2), expense.ELDate);
            Assert.Equal(42.75, expense.ELCost);
        }

        [Fact]
        public void LengthLimitsTakeTheLimitAndRejectOneMoreWithCode1000()
        {
            ActivityDataTable activity = new ActivityDataTable();
            AssertLimit(15, value => activity.ActivityCode = value, () => activity.ActivityCode);
            InvoiceDataTable invoice = new InvoiceDataTable();
            AssertLimit(50, value => invoice.ReferenceNum = value, () => invoice.ReferenceNum);
            ExpenseLogDataTable expense = new ExpenseLogDataTable();
            AssertLimit(100, value => expense.ELDescription = value, () => expense.ELDescription);
        }

        [Fact]
        public void UntouchedActivityReadsDefaultGroupAll()
        {
            // A record that has had nothing set already reads "ALL" from DefaultGroupID.
            Assert.Equal("ALL", new ActivityDataTable().DefaultGroupID);
        }

        [Fact]
        public void RejectedOther1KeepsItsPreviousValue()
        {
            InvoiceDataTable invoice = new InvoiceDataTable();
            invoice.Other1 = "kept";
            // Fifty-one characters are over Other1's limit; the setter must throw without
            // overwriting "kept".
            AssertCode(1000, () => invoice.Other1 = new string('x', 51));
            Assert.Equal("kept", invoice.Other1);
        }

        [Fact]
        public void IDsNotInTheirTablesOrTooLongAreRejectedWithTheirCodes()
        {
            ExpenseLogDataTable expense = new ExpenseLogDataTable();
            // ONeil differs from the seeded O'Neil only by the quote, so the lookup counts 0 rows.
            AssertCode(1012, () => expense.EmployeeID = "ONeil");
            AssertCode(1011, () => expense.ProjectID = "P-999");
            AssertCode(1011, () => expense.ExpenseID = "TAXI");
            // Both strings are too long and also absent from their tables, and the expected 1000
            // shows the length check wins over the lookup.
            AssertCode(1000, () => expense.EmployeeID = new string('x', 66));
            AssertCode(1000, () => expense.ExpenseID = new string('x', 32));
        }

        [Fact]
        public void UnassignedIDsAndDateThrowOnRead()
        {
            ExpenseLogDataTable expense = new ExpenseLogDataTable();
            // Reading an ID or date that was never set throws instead of returning a default, with
            // the codes asserted here.
            AssertCode(1011, () => _ = expense.EmployeeID);
            AssertCode(1012, () => _ = expense.ProjectID);
            AssertCode(1012, () => _ = expense.ExpenseID);
            AssertCode(1012, () => _ = expense.ELDate);
        }

        [Fact]
        public void ValidationOffStoresUncheckedValues()
        {
            // The switch is static, so the finally block must turn it back on or later tests would
            // run without checks.
            GlobalVars.IsValidationOn = false;
            try
            {
                ActivityDataTable activity = new ActivityDataTable();
                activity.ActivityCode = new string('x', 16);
                Assert.Equal(16, activity.ActivityCode.Length);
                ExpenseLogDataTable expense = new ExpenseLogDataTable();
                // With validation off, this ID is stored although it is absent from Employee, so
                // no lookup runs.
                expense.EmployeeID = "NOBODY";
                Assert.Equal("NOBODY", expense.EmployeeID);
            }
            finally
            {
                GlobalVars.IsValidationOn = true;
            }
        }
    }
}
