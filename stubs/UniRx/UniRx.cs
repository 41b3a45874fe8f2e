// Replacement for the part of UniRx the cameras use: EveryUpdate emits once a frame (after the
// scripts' Update), and Select, Where, Skip, Zip, TakeUntil and Subscribe combine streams.
// Subscriptions end with the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
	public interface IObservable<T>
	{
		/// <summary>
		/// A subscriber passes only a value action and a completion action. UniRx subscribes an
		/// observer that also has OnError, so errors have no path through these streams.
		/// </summary>
		IDisposable Subscribe(Action<T> onNext, Action onCompleted);
	}

	class Stream<T> : IObservable<T>
	{
		readonly Func<Action<T>, Action, IDisposable> subscribe;

		internal Stream(Func<Action<T>, Action, IDisposable> subscribe)
		{
			this.subscribe = subscribe;
		}

		public IDisposable Subscribe(Action<T> onNext, Action onCompleted)
		{
			return subscribe(onNext, onCompleted);
		}
	}

	class Disposer : IDisposable
	{
		readonly Action dispose;
		bool done;

		internal Disposer(Action dispose)
		{
			this.dispose = dispose;
		}

		public void Dispose()
		{
			if (done) return;
			done = true;
			dispose();
		}
	}

	public static class Observable
	{
		public static IObservable<long> EveryUpdate()
		{
			return new Stream<long>((next, completed) =>
			{
				long count = 0;
				bool on = true;
				Action tick = () => { if (on) next(count++); };
				Engine.updates.Add(tick);
				return new Disposer(() =>
				{
					on = false;
					Engine.updates.Remove(tick);
				});
			});
		}

		public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
		{
			return new Stream<TR>((next, completed) => source.Subscribe(x => next(selector(x)), completed));
		}

		public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
		{
			return new Stream<T>((next, completed) => source.Subscribe(x => { if (predicate(x)) next(x); }, completed));
		}

		public static IObservable<T> Skip<T>(this IObservable<T> source, int count)
		{
			return new Stream<T>((next, completed) =>
			{
				int seen = 0;
				return source.Subscribe(x => { if (seen++ >= count) next(x); }, completed);
			});
		}

		/// <summary>
		/// Pairs the nth value of each stream.
		/// </summary>
		public static IObservable<TResult> Zip<TLeft, TRight, TResult>(this IObservable<TLeft> left, IObservable<TRight> right, Func<TLeft, TRight, TResult> selector)
		{
			return new Stream<TResult>((next, completed) =>
			{
				Queue<TLeft> ls = new Queue<TLeft>();
				Queue<TRight> rs = new Queue<TRight>();
				Action pair = () =>
				{
					while (ls.Count > 0 && rs.Count > 0) next(selector(ls.Dequeue(), rs.Dequeue()));
				};
				IDisposable a = left.Subscribe(x => { ls.Enqueue(x); pair(); }, completed);
				IDisposable b = right.Subscribe(x => { rs.Enqueue(x); pair(); }, completed);
				return new Disposer(() =>
				{
					a.Dispose();
					b.Dispose();
				});
			});
		}

		/// <summary>
		/// Passes the source on until the other stream emits, then ends.
		/// </summary>
		public static IObservable<T> TakeUntil<T, TOther>(this IObservable<T> source, IObservable<TOther> other)
		{
			return new Stream<T>((next, completed) =>
			{
				IDisposable main = null;
				IDisposable stop = null;
				bool over = false;
				Action end = () =>
				{
					if (over) return;
					over = true;
					if (main != null) main.Dispose();
					if (stop != null) stop.Dispose();
					completed();
				};
				stop = other.Subscribe(_ => end(), () => { });
				main = source.Subscribe(x => { if (!over) next(x); }, end);
				return new Disposer(end);
			});
		}
	}

	public static class ObservableExtensions
	{
		public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
		{
			return source.Subscribe(onNext, () => { });
		}
	}
}
