/*
 * Entity holding skin, signature, portrait and home page strings, an enabled flag and a list of
 * tools, keyed by an int through EntityBase.
 */
using System;
using System.Collections.Generic;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.Domain.Model.Tools;

namespace ZENRIREN.DoMain.Model.Customers
{
   public class CustomerSetting:EntityBase<int>
   {
       public string Skin { get; set; }

       public string Signature { get; set; }

       public string Portrait { get; set; }

       public string HomePage { get; set; }

       public Boolean IsEnabel { get; set; }

       public IList<Tool> ToolCollection { get; set; } 

       /// <summary>
       /// Every instance passes validation, whatever its fields hold.
       /// </summary>
       protected override bool Validate() {
           return true;
       }
   }
}
