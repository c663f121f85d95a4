/*
 * Answers whether the lookup service is valid at a given DateTime.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IPPS8NavLookupService
    {
        bool IsValid(DateTime dateTime);
    }
}
