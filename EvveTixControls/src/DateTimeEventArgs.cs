using System;

namespace EvveTix.Controls
{
    /// <summary>
    /// Event payload carrying an EtGrDate.
    /// </summary>
    public class DateTimeEventArgs : EventArgs
    {
        EtGrDate _DateTime;
        public EtGrDate DateTime { get => _DateTime; set => _DateTime = value;  }
       
    }
}
