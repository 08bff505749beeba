/*
 * Carries a description string with an event, readable only within this assembly.
 */
using System;

namespace Jalvenor {

public class DocChangedEvtArgs : EventArgs {
    internal readonly string description;

    public DocChangedEvtArgs(string description) {
        this.description = description;
    }
}

} // Jalvenor
