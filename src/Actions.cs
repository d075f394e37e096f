/*
 * Exposes static queries that read promotional actions from the shared LinqHelper.Context and
 * return single actions, lists, counts or paging checks. Every action query starts from
 * Actions.ForFrontEnd() and, except for GetById, keeps only actions whose DateEnds is not earlier
 * than DateTime.Now. The search methods repeat the same city, category and brand filter chain, so
 * the count, page and existence checks agree only while those chains stay identical. Nothing is
 * cached, so each call runs a fresh query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Actions
{
    /// <summary>
    /// SingleOrDefault gives null when no action has this id and throws if more than one matches.
    /// </summary>
    public static Action GetById(int id)
    {
        return LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.Id == id).SingleOrDefault();
    }

    /// <summary>
    /// Picks one not-yet-ended action at random by counting the matches, drawing an index below
    /// that count and skipping to it.
    /// </summary>
    public static Action GetRamdomAction()
    {
        var items = LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now);
        var count = items.Count();

        var rnd = new Random();
        // With count 5 the index is 0 to 4. With count 0, Next(0) returns 0 and FirstOrDefault
        // below yields null.
        var nextIndex = rnd.Next(count);

        // The filtered query is evaluated twice, once by Count and once here.
        return items.Skip(nextIndex).FirstOrDefault();
    }

    public static List<Action> GetActions()
    {
        return LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now).OrderByDescending(ar => ar.DateEnds).ToList();
    }

    /// <summary>
    /// For example, count 3 returns the three current actions with the latest end dates.
    /// </summary>
    public static List<Action> GetActions(int count)
    {
        return LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now).OrderByDescending(ar => ar.DateEnds).Take(count).ToList();
    }

    public static List<ActionsCategory> GetCategories()
    {
        // Categories are ordered by title, Z to A.
        return LinqHelper.Context.ActionsCategories.ForFrontEnd().OrderByDescending(ar => ar.Title).ToList();
    }

    /// <summary>
    /// A zero id skips its filter. Each nonzero id adds a join to the matching link table and keeps
    /// only actions linked to that city, category or brand, so the filters combine as AND.
    /// </summary>
    public static List<Action> GetActionsBySearchParams(int cit_id, int cat_id, int brand_id)
    {
        var items = LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now);

        if (cit_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToCities, item => item.Id, city => city.Action_ID, (item, city) => new { item, city })
                                  .Where(h => h.city.City_ID == cit_id)
                                  .Select(h => h.item);

        if (cat_id != 0)
            items = items.Join(LinqHelper.Context.ActionToCategories, item => item.Id, category => category.Action_ID, (item, category) => new { item, category })
            .Where(h => h.category.ActionsCategory_ID == cat_id)
            .Select(h => h.item);

        if (brand_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToBrands, item => item.Id, br => br.Action_ID, (item, br) => new { item, br })
            .Where(h => h.br.CarBrand_ID == brand_id || brand_id == 0)
            .Select(h => h.item);

        // Actions that end latest come first.
        return items.OrderByDescending(ar => ar.DateEnds).ToList();
    }

    /// <summary>
    /// Counts the same set that GetActionsBySearchParams returns, so any edit to one filter chain
    /// must be copied to the other.
    /// </summary>
    public static int GetActionsCountBySearchParams(int cit_id, int cat_id, int brand_id)
    {
        var items = LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now);

        if (cit_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToCities, item => item.Id, city => city.Action_ID, (item, city) => new { item, city })
                                  .Where(h => h.city.City_ID == cit_id)
                                  .Select(h => h.item);

        if (cat_id != 0)
            items = items.Join(LinqHelper.Context.ActionToCategories, item => item.Id, category => category.Action_ID, (item, category) => new { item, category })
            .Where(h => h.category.ActionsCategory_ID == cat_id)
            .Select(h => h.item);

        if (brand_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToBrands, item => item.Id, br => br.Action_ID, (item, br) => new { item, br })
            .Where(h => h.br.CarBrand_ID == brand_id || brand_id == 0)
            .Select(h => h.item);

        return items.Count();
    }

    /// <summary>
    /// Returns one page of the search. For example, startRowIndex 20 and maximumRows 10 give
    /// results 21 to 30 in latest-ending-first order.
    /// </summary>
    public static List<Action> GetActionsPartBySearchParams(int cit_id, int cat_id, int brand_id, int startRowIndex, int maximumRows)
    {
        var items = LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now);

        if (cit_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToCities, item => item.Id, city => city.Action_ID, (item, city) => new { item, city })
                                  .Where(h => h.city.City_ID == cit_id)
                                  .Select(h => h.item);

        if (cat_id != 0)
            items = items.Join(LinqHelper.Context.ActionToCategories, item => item.Id, category => category.Action_ID, (item, category) => new { item, category })
            .Where(h => h.category.ActionsCategory_ID == cat_id)
            .Select(h => h.item);

        if (brand_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToBrands, item => item.Id, br => br.Action_ID, (item, br) => new { item, br })
            .Where(h => h.br.CarBrand_ID == brand_id || brand_id == 0)
            .Select(h => h.item);

        return items.OrderByDescending(ar => ar.DateEnds).Skip(startRowIndex).Take(maximumRows).ToList();
    }

    /// <summary>
    /// Tells whether the page starting at startRowIndex would hold at least one result.
    /// </summary>
    public static bool IsExistsOnPage(int cit_id, int cat_id, int brand_id, int startRowIndex, int maximumRows)
    {
        var items = LinqHelper.Context.Actions.ForFrontEnd().Where(a => a.DateEnds >= DateTime.Now);

        if (cit_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToCities, item => item.Id, city => city.Action_ID, (item, city) => new { item, city })
                                  .Where(h => h.city.City_ID == cit_id)
                                  .Select(h => h.item);

        if (cat_id != 0)
            items = items.Join(LinqHelper.Context.ActionToCategories, item => item.Id, category => category.Action_ID, (item, category) => new { item, category })
            .Where(h => h.category.ActionsCategory_ID == cat_id)
            .Select(h => h.item);

        if (brand_id != 0)
            items = items.Join(LinqHelper.Context.ActionsToBrands, item => item.Id, br => br.Action_ID, (item, br) => new { item, br })
            .Where(h => h.br.CarBrand_ID == brand_id || brand_id == 0)
            .Select(h => h.item);

        // Only whether any row remains after the offset matters, so the missing ordering does not
        // change the answer. For example, with 20 matches, startRowIndex 20 returns false.
        return items.Skip(startRowIndex).Take(maximumRows).Any();
    }
}
