/*
 * Reads map each link row through the selector at call time; writes pass the underlying list and
 * the item to the owner's callbacks, which decide what link rows to add or remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

/// <summary>
/// Живое представление связи многие-ко-многим: перечисляет TResult через строки связи TSource
/// и передаёт добавление и удаление обработчикам владельца.
/// </summary>
public class ListSelector<TSource, TResult> : IEnumerable<TResult>
{
	private readonly IList<TSource> _source;
	private readonly Func<TSource, TResult> _selector;
	private readonly Action<IList<TSource>, TResult> _onAdd;
	private readonly Action<IList<TSource>, TResult> _onRemove;

	public ListSelector(IList<TSource> source, Func<TSource, TResult> selector, Action<IList<TSource>, TResult> onAdd, Action<IList<TSource>, TResult> onRemove)
	{
		_source = source;
		_selector = selector;
		_onAdd = onAdd;
		_onRemove = onRemove;
	}

	public int Count
	{
		// Counts link rows, so two rows pointing to the same item count twice.
		get { return _source.Count; }
	}

	public TResult this[int index]
	{
		get { return _selector(_source[index]); }
	}

	public void Add(TResult item)
	{
		_onAdd(_source, item);
	}

	public void Add(IEnumerable<TResult> items)
	{
		// Copied first, so passing this selector itself works even though the callbacks change the
		// source mid-loop.
		foreach (TResult item in items.ToList())
			Add(item);
	}

	public void Remove(TResult item)
	{
		_onRemove(_source, item);
	}

	public void Remove(IEnumerable<TResult> items)
	{
		foreach (TResult item in items.ToList())
			Remove(item);
	}

	public IEnumerator<TResult> GetEnumerator()
	{
		// Enumerates a snapshot, so callbacks may edit the source while a foreach over this
		// selector runs.
		return _source.Select(_selector).ToList().GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}

public static class ListSelectorExtensions
{
	public static ListSelector<TSource, TResult> AsListSelector<TSource, TResult>(this IBindingList source, Func<TSource, TResult> selector, Action<IList<TSource>, TResult> onAdd, Action<IList<TSource>, TResult> onRemove)
	{
		// Throws InvalidCastException unless source also implements IList<TSource>.
		return new ListSelector<TSource, TResult>((IList<TSource>)source, selector, onAdd, onRemove);
	}
}
