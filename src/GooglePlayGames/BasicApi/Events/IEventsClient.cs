namespace GooglePlayGames.BasicApi.Events {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Both fetch methods return their results through a callback carrying a ResponseStatus rather
    /// than a return value, so callers must check the status before using the event data.
    /// IncrementEvent takes a uint, which rules out negative steps. Callers must still keep zero
    /// out, because steps must be greater than zero.
    /// </summary>
    public interface IEventsClient {
        /// <summary>
        /// Loads information about all the events the player's played in the given game.
        /// </summary>
        /// <param name="source">The source to look for player's event data in.</param>
        /// <param name="callback">Callback for when loading has completed or an error happened.</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Loads information about a single event the player's played in the given game.
        /// </summary>
        /// <param name="source">The source to look for player's event data in.</param>
        /// <param name="eventId">The ID for event to get data for.</param>
        /// <param name="callback">Callback for when loading has completed or an error happened.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the progress of the event with the given ID.
        /// </summary>
        ///
        /// <remarks>
        /// Note that deltas are not guaranteed to be applied immediately, which means that:<ul>
        /// <li> Making an increment call and then immediately reading the value of the event may
        /// <i>not</i> reflect the updated value.</li>
        /// <li> Calling this method many times with the same token, even spread over an arbitrary
        /// time such as days, might still count towards the same daily aggregation.</li>
        /// </ul>
        /// </remarks>
        ///
        /// <param name="eventId">The ID for event to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to increment this event by. Must be
        /// greater than 0.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
