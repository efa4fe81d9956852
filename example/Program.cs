/*
 * Builds an in-memory SQLite database from the schema.sql copied beside the executable, adds one
 * employee, one project and one expense ID, and hands the open connection to GlobalVars so the
 * record setters can look IDs up. It then fills one activity, one expense log and one invoice
 * record, prints each, and shows an unknown employee ID being rejected.
 */
using System;
using System.IO;
using BillQuickSDK2013;
using Microsoft.Data.Sqlite;

// Fills one record of each class against a SQLite database made from src/schema.sql, which stands
// in for the time-billing product's database; this program stands in for a COM client.
using SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
connection.Open();
Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
Execute("INSERT INTO Employee VALUES (@id)", "JSMITH");
Execute("INSERT INTO Project VALUES (@id)", "P-100");
Execute("INSERT INTO Expense VALUES (@id)", "MILEAGE");
// This must come before the expense IDs are set below, because those setters query this
// connection.
GlobalVars.Connection = connection;

ActivityDataTable activity = new ActivityDataTable();
activity.ActivityID = "DESIGN";
activity.ActivityCode = "D-01";
activity.ActivityDescription = "Design work";
activity.AC_BillRate = 120;
// DefaultGroupID is never set here, so the default is printed; the tests expect "ALL".
Console.WriteLine($"Activity: {activity.ActivityID} {activity.ActivityCode} '{activity.ActivityDescription}' rate {activity.AC_BillRate} group {activity.DefaultGroupID}");

ExpenseLogDataTable expense = new ExpenseLogDataTable();
expense.EmployeeID = "JSMITH";
expense.ProjectID = "P-100";
expense.ExpenseID = "MILEAGE";
expense.ELDate = new DateTime(2026, 12, 2);
expense.ELUnits = 30;
expense.ELCost = 0.65;
Console.WriteLine($"Expense: {expense.EmployeeID} {expense.ProjectID} {expense.ExpenseID} {expense.ELDate:yyyy-MM-dd} {expense.ELUnits} x {expense.ELCost}");

InvoiceDataTable invoice = new InvoiceDataTable();
invoice.ClientID = "ACME";
invoice.ProjectID = "P-100";
invoice.TransactionInvNum = "INV-0001";
invoice.InvoiceDate = new DateTime(2026, 12, 10);
invoice.TransactionInvBillAmt = 3600;
Console.WriteLine($"Invoice: {invoice.TransactionInvNum} {invoice.ClientID} {invoice.ProjectID} {invoice.InvoiceDate:yyyy-MM-dd} amount {invoice.TransactionInvBillAmt}");

try
{
    // NOBODY was never inserted into Employee, so the setter's lookup counts 0 rows and throws.
    expense.EmployeeID = "NOBODY";
}
catch (BQSDKException objExcp)
{
    Console.WriteLine($"Rejected employee ID NOBODY: code {objExcp.Code}: {objExcp.Message}");
}

// With no id, the SQL runs unparameterised, which is how the whole schema script is passed in;
// with an id, the value is bound to @id.
void Execute(string sql, string id = null)
{
    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = sql;
    if (id != null)
    {
        command.Parameters.AddWithValue("@id", id);
    }
    command.ExecuteNonQuery();
}
