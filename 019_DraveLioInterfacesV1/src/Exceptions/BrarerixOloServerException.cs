/*
 * An exception whose Message is the error text; it also carries the HttpError as passed, which may
 * be null.
 */
using DraveLio.Interfaces.V1.BrarerixDevice;

using System;

namespace DraveLio.Interfaces.V1.Exceptions
{
    public class BrarerixOloServerException : Exception
    {
        public BrarerixOloServerException(string error, HttpError httpError)
            : base(error)
        {
            HttpError = httpError;
        }

        public HttpError HttpError { get; }
    }
}
