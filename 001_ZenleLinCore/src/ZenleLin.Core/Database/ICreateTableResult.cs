/*
 * Reports table creation outcomes as an integer per mapped entity type.
 */
using System;
using System.Collections.Generic;

namespace ZenleLin.Core.Database
{
    public interface ICreateTableResult
    {
         Dictionary<Type, int> Results { get; }
    }
}
