using System;

namespace EvveTix.Controls
{
    /// <summary>
    /// Event payload carrying an EtGrDate. The DateTime property is set-only.
    /// </summary>
    public class DateTimeEventArgs : EventArgs
    {
        EtGrDate _DateTime;
        public EtGrDate DateTime { set => _DateTime = value;  }
       
    }
}
