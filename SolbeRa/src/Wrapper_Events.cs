/*
 * Declares the IDispatch event interface through which COM clients receive AttachedChanged and
 * RemovedChanged, each a plain EventHandler.
 */
using System;
using System.Runtime.InteropServices;

namespace SolbeRa
{
    
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("4BE8B910-3798-473F-BFA0-D2CF45ACD7FD")]
    public interface wrapper_Events
    {
        [DispId(23)]
        event System.EventHandler AttachedChanged;

        [DispId(24)]
        event System.EventHandler RemovedChanged;
        
    }
}
