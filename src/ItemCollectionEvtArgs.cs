/*
 * Carries no data, so handlers learn only that the event was raised.
 */
using System;

namespace Jalvenor
{
    public class ItemCollectionEvtArgs : EventArgs
    {
        public ItemCollectionEvtArgs() 
        {
        }
    }
}
