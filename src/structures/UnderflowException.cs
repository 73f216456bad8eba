/*
 * Application exception that only passes its message on to the base class.
 */
using System;

namespace HauntedHouse.structures
{
    public class UnderflowException : ApplicationException
    {
        public UnderflowException(String msg)
            : base(msg)
        {
            
        }
    }
}
