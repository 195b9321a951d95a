using System;
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
	/// <summary>
	/// Members are unnumbered, so region is 0 and skinnedmesh is 3.
	/// </summary>
	public enum AttachmentType {
		region, boundingbox, mesh, skinnedmesh
	}

	/// <summary>
	/// Unload takes the texture as object, which leaves its concrete type to the implementation.
	/// </summary>
	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}

	public enum TextureWrap {
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}

	/// <summary>
	/// normal is 0, and reordering changes the value of every later mode.
	/// </summary>
	public enum BlendMode {
		normal,
		additive,
		multiply,
		screen
	}
	/// <summary>
	/// Apply is given both lastTime and time rather than a delta.
	/// </summary>
	public interface Timeline {
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
namespace UniRx
{
	/// <summary>Used to track CountNotifier's change state.</summary>
	public enum CountChangedStatus
	{
		/// <summary>OnIncrementCount is called.</summary>
		Increment,
		/// <summary>OnDecrementCount is called.</summary>
		Decrement,
		/// <summary>OnEmpty is called.</summary>
		Empty,
		/// <summary>The count reached its maximum.</summary>
		Max
	}

	/// <summary>The type of frame to check when scheduling by frame intervals.</summary>
	public enum FrameCountType
	{
		/// <summary>
		/// Update is 0, FixedUpdate 1 and EndOfFrame 2, by declaration order.
		/// </summary>
		Update,
		FixedUpdate,
		EndOfFrame
	}

	/// <summary>A disposable object that has a property IsDisposed.</summary>
	public interface ICancelable : IDisposable
	{
		/// <summary>
		/// ScheduleLongRunning hands its action an ICancelable, and this flag is how that action
		/// can see cancellation.
		/// </summary>
		bool IsDisposed { get; }
	}

	/// <summary>Represents a sequence that supports multiple concurrent subscribers.</summary>
	/// <typeparam name="T">The type of the elements in the source sequence.</typeparam>
	public interface IConnectableObservable<T> : IObservable<T>
	{
		/// <summary>
		/// Sharing starts only on Connect, and disposing the returned handle stops it.
		/// </summary>
		IDisposable Connect();
	}

	/// <summary>Represents a typed event signature pattern.</summary>
	/// <typeparam name="TSender">Sender type.</typeparam>
	/// <typeparam name="TEventArgs">Event data type.</typeparam>
	public interface IEventPattern<TSender, TEventArgs>
	{
		TSender Sender { get; }

		TEventArgs EventArgs { get; }
	}

	/// <summary>The common interface for all GroupedObservables.</summary>
	/// <typeparam name="TKey">Key value for the group.</typeparam>
	/// <typeparam name="TElement">Type of the observable sequence elements.</typeparam>
	public interface IGroupedObservable<TKey, TElement> : IObservable<TElement>
	{
		/// <summary>
		/// Every element emitted by this group shares this Key.
		/// </summary>
		TKey Key { get; }
	}

	/// <summary>Receives and gets message from publisher.</summary>
	public interface IMessageBroker
	{
		/// <summary>Publish a type as message.</summary>
		void Publish<T>(T message);

		/// <summary>Subscribe a type of message.</summary>
		IObservable<T> Receive<T>();
	}

	/// <summary>Provides a mechanism for receiving push-based notifications.</summary>
	/// <typeparam name="T">The object that provides notification information.</typeparam>
	public interface IObservable<T>
	{
		/// <summary>
		/// Disposing the returned handle ends the subscription.
		/// </summary>
		IDisposable Subscribe(IObserver<T> observer);
	}

	/// <summary>Provides a mechanism for receiving push-based notification.</summary>
	/// <typeparam name="T">The object that provides notification information.</typeparam>
	public interface IObserver<T>
	{
		/// <summary>Notifies the observer that the provider has finished sending push-based notifications.</summary>
		void OnCompleted();

		/// <summary>
		/// Notifies the observer that the provider has experienced an error condition.
		/// </summary>
		/// <param name="error">An object that provides additional information about the error.</param>
		void OnError(Exception error);

		/// <summary>Provides the observer with new data.</summary>
		/// <param name="value">The current notification information.</param>
		void OnNext(T value);
	}

	/// <summary>An interface of IObservable that is usually hiding underlying type to avoid boxing.</summary>
	/// <typeparam name="T">The type of the elements in the sequence.</typeparam>
	public interface IOptimizedObservable<T> : IObservable<T>
	{
		bool IsRequiredSubscribeOnCurrentThread();
	}

	public interface IPresenter
	{
		IPresenter Parent { get; }

		/// <summary>
		/// The lowercase name matches Component.gameObject, so a MonoBehaviour implementing this
		/// satisfies it without extra code.
		/// </summary>
		UnityEngine.GameObject gameObject { get; }

		/// <summary>
		/// Parent has no setter, so RegisterParent is the only way this interface sets it.
		/// </summary>
		void RegisterParent(IPresenter parent);

		void InitializeCore();

		void StartCapturePhase();

		/// <summary>
		/// Shares its name with Unity's Awake message, so one public method on a MonoBehaviour can
		/// serve both.
		/// </summary>
		void Awake();
	}

	/// <summary>Represents a progress notification.</summary>
	public interface IProgress<T>
	{
		/// <summary>Reports a progress update.</summary>
		void Report(T value);
	}

	/// <summary>A command whose invocation is signaled via an observable sequence.</summary>
	public interface IReactiveCommand<T> : IObservable<T>
	{
		/// <summary>Indicates whether the command can accept an invocation.</summary>
		IReadOnlyReactiveProperty<bool> CanExecute { get; }

		/// <summary>Determines whether the command can execute in its current state.</summary>
		bool Execute(T parameter);
	}

	/// <summary>
	/// Notify observers of changes.
	/// </summary>
	public interface IReactiveProperty<T> : IObservable<T>, IReadOnlyReactiveProperty<T>
	{
		/// <summary>
		/// Redeclares Value with a setter, hiding the read-only Value of IReadOnlyReactiveProperty.
		/// </summary>
		T Value { get; set; }
	}

	/// <summary>Read-only version of IReactiveProperty.</summary>
	public interface IReadOnlyReactiveProperty<T> : IObservable<T>
	{
		T Value { get; }

		/// <summary>
		/// HasValue tells an unset property apart from one holding default(T).
		/// </summary>
		bool HasValue { get; }
	}

	/// <summary>Provides a set of methods for creation for Rx concurrency introduction.</summary>
	public interface IScheduler
	{
		/// <summary>Gets the current time.</summary>
		DateTimeOffset Now { get; }

		/// <summary>Schedules an action to be executed.</summary>
		IDisposable Schedule(Action action);

		/// <summary>Schedules an action to be executed after dueTime.</summary>
		IDisposable Schedule(TimeSpan dueTime, Action action);
	}

	/// <summary>Provides a set of methods for creation [Experimental] for Rx concurrency introduction.</summary>
	public interface ISchedulerLongRunning
	{
		/// <summary>Schedules to run long-running and cancel-token-observer action.</summary>
		IDisposable ScheduleLongRunning(Action<ICancelable> action);
	}

	/// <summary>Provides a set of methods for creation [Experimental] for Rx concurrency introduction.</summary>
	public interface ISchedulerPeriodic
	{
		/// <summary>Schedules a periodic piece of work.</summary>
		IDisposable SchedulePeriodic(TimeSpan period, Action action);
	}

	/// <summary>Provides a set of methods for creation [Experimental] for Rx concurrency introduction.</summary>
	public interface ISchedulerQueueing
	{
		/// <summary>
		/// state is passed separately from the action, so the action need not capture it in a
		/// closure.
		/// </summary>
		void ScheduleQueueing<T>(ICancelable cancel, T state, Action<T> action);
	}

	/// <summary>Supports structural comparison of objects.</summary>
	public interface IStructuralComparable
	{
		/// <summary>Determines the sort order of the current instance relative to another object.</summary>
		int CompareTo(object other, System.Collections.IComparer comparer);
	}

	/// <summary>
	/// Redeclaring ToString makes the string form part of the tuple contract.
	/// </summary>
	internal interface ITuple
	{
		/// <summary>Return Tuple values as a string.</summary>
		string ToString();
	}

	/// <summary>Specifies the lifecycle timing of a MainThreadDispatcher.</summary>
	public enum MainThreadDispatchType
	{
		Update,
		FixedUpdate,
		EndOfFrame,
		GameObjectUpdate,
		LateUpdate,
		[System.Obsolete("Unity and others are cannot support this type(ThreadPool + ThreadSleep) in some reason.")]
		AfterUpdate
	}

	/// <summary>Represents the type of notification.</summary>
	public enum NotificationKind
	{
		/// <summary>Provides the observer with new data.</summary>
		OnNext,
		/// <summary>Notifies the observer that the provider has experienced an error condition.</summary>
		OnError,
		/// <summary>Notifies the observer that the provider has finished sending push-based notifications.</summary>
		OnCompleted
	}
}
namespace UniRx.Operators
{
	/// <summary>
	/// These have the same shape as Func, with the result type last.
	/// </summary>
	public delegate TR CombineLatestFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);

	public delegate TR CombineLatestFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

	/// <summary>
	/// Each call carries the index of the source that published or finished, while Fail takes a
	/// single error.
	/// </summary>
	internal interface ICombineLatestObservable
	{
		void Publish(int index);

		void Fail(Exception error);

		void Done(int index);
	}

	internal interface IZipLatestObservable
	{
		void Publish(int index);

		void Fail(Exception error);

		void Done(int index);
	}

	/// <summary>
	/// Zip dequeues per source index, whereas CombineLatest and ZipLatest publish per index.
	/// </summary>
	internal interface IZipObservable
	{
		void Dequeue(int index);

		void Fail(Exception error);

		void Done(int index);
	}

	public delegate TR ZipFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);

	public delegate TR ZipFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

	public delegate TR ZipLatestFunc<T1, T2, T3, TR>(T1 arg1, T2 arg2, T3 arg3);

	public delegate TR ZipLatestFunc<T1, T2, T3, T4, TR>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
