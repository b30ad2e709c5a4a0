/*
 * Exposes LogAction entries through a get-only list property; the list itself stays mutable.
 */
using DraveLio.Interfaces.V1.LogBook;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.LogActions
{
  public  interface IDraveLioProLogActionsRepository
    {
        List<LogAction> LogActions { get; }
    }
}
