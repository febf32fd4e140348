/*
 * Contract for a job that can be aborted and reports progress and completion through events.
 */
using System;

namespace AViD
{
	public interface IWorker
	{
		Boolean IsWorking
		{
			get;
		}

		Boolean EnableEvents
		{
			get;
			set;
		}

		void Work();

		void Abort();

		event EventHandler Complete;
		event EventHandler<ProgressEventArgs> Progress;
	}
}
