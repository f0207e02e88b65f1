/*
 * Untyped view of a class map: the mapped type and its members.
 */
using System;
using System.Collections.Generic;

namespace Core.Mapper.Configuration
{
    public interface IClassMap
    {
        Type MappedType { get; }

        IReadOnlyList<MemberMap> Members { get; }
    }
}
