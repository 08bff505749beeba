/*
 * Event arguments carrying a single DateTime in the public value field.
 */
using System;

namespace Jalvenor
{
    class DateTimeEvtArgs : EventArgs
    {
        public DateTime value;

        public DateTimeEvtArgs(DateTime dt)
        {
            value = dt;
        }
    }
}
