/*
 * View contract for login: credential text, visibility of the login, logging-in, register and
 * error areas, status and error messages, and the customer and account lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ZENRIREN.DoMain.Model.Customers;
using System.Collections.ObjectModel;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public interface ILoginView
    {
         String PPNo { get; set; }

         String Password { get; set; }

         Visibility LoginStackPanelVisibility { get; set; }

         Visibility LoginingStackPanelVisibility { get; set; }

         String StateMsg { get; set; }

         String ErrMsg { get; set; }

         bool RegisterIsOpen { get; set; }

         /// <summary>
         /// Customers is a plain List, so unlike the Accounts collection it raises no change
         /// notifications when items are added or removed.
         /// </summary>
         List<Customer> Customers { get; set; }

         Visibility RegisterVisibility { get; set; }

         Visibility LoginVisibility { get; set; }

         Visibility ErrVisibility { get; set; }

         Account SelectAccountItem { get; set; }

         ObservableCollection<Account> Accounts { get; set; }
    }
}
