/*
 * Declares a read-only view of one expense: name, category and its id, date, mileage, mileage
 * group and integer total price.
 */
using System;

/// <summary>
/// Summary description for IUserExpense
/// </summary>
public interface IUserExpense
{
    string ExpenseName { get; }
    string ExpenseCategory { get; }
    int ExpenseCategoryID { get;}
    DateTime ExpenseDate { get; }
    int ExpenseMileage { get;}
    int ExpenseMileageGroup { get; }
    int ExpenseTotalPrice { get;}
}
