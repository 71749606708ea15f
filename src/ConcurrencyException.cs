/*
 * Exception with a message; tests expect it when row stamps disagree.
 */
using System;

namespace Evrerel;

public class ConcurrencyException : Exception
{
    public ConcurrencyException(string message) : base(message)
    {
    }
}
