/*
 * Maps old material ids to new ones through a static table that is filled on first use. The
 * ListMaterialIds getter turns the fixed pairs from GetAllLookUpData into a list the first time it
 * is read and keeps that list in a static field. GetLookUpDataTable then searches the kept list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.H42
{
  public class H42LookupData
  {
    private static IEnumerable<H42LookupData> h42LookupDatas = new List<H42LookupData>();

    public static IEnumerable<H42LookupData> ListMaterialIds
    {
      get
      {
        // The cache counts as unloaded while it is empty; the generator yields eighteen pairs, so
        // it is filled on the first read and reused after that.
        if (h42LookupDatas.Count() == 0)
        {
          h42LookupDatas = GetAllLookUpData().ToList();
        }
        return h42LookupDatas;
      }
    }

    public int OldMaterialId { get; set; }
    public int NewMaterialId { get; set; }

    public static H42LookupData GetLookUpDataTable(int OldMaterialId)
    {
      // Returns the first entry whose old id matches, or null if none does; for example 543 gives
      // new id 7138, while 8 gives null.
      var lookupElem = ListMaterialIds.Where(elem => elem.OldMaterialId == OldMaterialId).FirstOrDefault();
      return lookupElem;
    }

    /// <summary>
    /// ToList in the getter runs this iterator to the end, making one instance per pair.
    /// </summary>
    static IEnumerable<H42LookupData> GetAllLookUpData()
    {
      yield return new H42LookupData { OldMaterialId = 1, NewMaterialId = 5000 };
      yield return new H42LookupData { OldMaterialId = 2, NewMaterialId = 5001 };
      yield return new H42LookupData { OldMaterialId = 3, NewMaterialId = 5002 };
      yield return new H42LookupData { OldMaterialId = 4, NewMaterialId = 5003 };
      yield return new H42LookupData { OldMaterialId = 5, NewMaterialId = 5004 };
      yield return new H42LookupData { OldMaterialId = 6, NewMaterialId = 5005 };
      yield return new H42LookupData { OldMaterialId = 7, NewMaterialId = 5006 };
      yield return new H42LookupData { OldMaterialId = 541, NewMaterialId = 5014 };
      yield return new H42LookupData { OldMaterialId = 542, NewMaterialId = 5015 };
      yield return new H42LookupData { OldMaterialId = 543, NewMaterialId = 7138 };
      yield return new H42LookupData { OldMaterialId = 544, NewMaterialId = 7139 };
      yield return new H42LookupData { OldMaterialId = 545, NewMaterialId = 7140 };
      yield return new H42LookupData { OldMaterialId = 546, NewMaterialId = 7141 };
      yield return new H42LookupData { OldMaterialId = 547, NewMaterialId = 7142 };
      yield return new H42LookupData { OldMaterialId = 548, NewMaterialId = 7143 };
      yield return new H42LookupData { OldMaterialId = 549, NewMaterialId = 7135 };
      yield return new H42LookupData { OldMaterialId = 550, NewMaterialId = 7136 };
      yield return new H42LookupData { OldMaterialId = 551, NewMaterialId = 7137 };
    }
  }
}
