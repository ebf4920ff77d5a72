/*
 * Implements the sequence provider contract, but every member, including the Name getter, throws
 * NotSupportedException, so any caller that initializes, allocates, deallocates, maintains or
 * reads this provider's name gets that exception.
 */
namespace JalvoVan.Std.Sequence.Service.Providers
{
    using System;
    using System.Collections.Generic;
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Common.Requests;

    public class ClassAttributeSequenceProvider : ISequenceProvider
    {
        public void Initialize(Dictionary<string, string> parameters)
        {
            throw new NotSupportedException();
        }

        public string Allocate(RequestParameters parameters)
        {
            throw new NotSupportedException();
        }

        public void Deallocate(DeAllocateRequest deallocateBuffer)
        {
            throw new NotSupportedException();
        }

        public void MaintainAllocationSource()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Even reading Name throws, so code that only wants the provider's name must also catch
        /// the exception.
        /// </summary>
        public string Name
        {
            get { throw new NotSupportedException(); }
        }
    }
}
