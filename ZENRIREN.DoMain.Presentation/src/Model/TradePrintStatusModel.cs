/*
 * Extends OperatorStatusModel with a printer name and print time, each raising a notification on
 * set.
 */
using System;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class TradePrintStatusModel : OperatorStatusModel
    {
        private string _printer;
        private DateTime _printTime;

        public string Printer
        {
            get { return _printer; }
            set
            {
                _printer = value;
                OnPropertyChanged("Printer");
            }
        }

        /// <summary>
        /// Until assigned, PrinTime holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime PrinTime
        {
            get { return _printTime; }
            set
            {
                _printTime = value;
                OnPropertyChanged("PrinTime");
            }
        }
    }
}
