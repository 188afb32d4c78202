/*
 * Runs an action as an ITask and combines fixed counts of tasks: any of two, or all of three.
 */
using System;
using System.Threading.Tasks;

namespace Core.Utility.Abstractions
{
    public interface ITaskAbstraction
    {
        ITask Run(Action action);
        Task WhenAny(Task task1, Task task2);
        Task WhenAll(Task task1, Task task2, Task task3);
    }
}
