/*
 * Represents one timed slot for a source in a region's carousel: its start time, duration, buffer
 * lead, and the definition and instance it plays. Callers register the start and buffer callbacks
 * once through SetOperations and later trigger them with a region. IsActive, which subclasses may
 * override, decides whether the buffer and duration shift the start and end times.
 */
namespace Server.Domain.Models.Sources
{
  using System;
  using System.Linq.Expressions;
  using System.Threading.Tasks;
  using Definitions;
  using Windows;

  public class SourceSchedule : ISourceSchedule
  {
    private Func<IDisplayRegion, ISourceSchedule, Task> startOperationAction;
    private Func<IDisplayRegion, ISourceSchedule, Task> bufferOperationAction;

    public SourceSchedule()
    {
      this.SourceScheduleId = Guid.NewGuid();
    }

    public Guid SourceScheduleId { get; set; }

    public TimeSpan Buffer { get; set; }

    public TimeSpan AdjustedBuffer { get; set; }

    public TimeSpan Duration { get; set; }

    public TimeSpan StartTime { get; set; }

    public TimeSpan BufferedStartTime
    {
      get
      {
        var result = this.StartTime;
        if (this.IsActive)
        {
          // A non-zero AdjustedBuffer takes precedence over Buffer. Example: StartTime 60 s,
          // Buffer 10 s and AdjustedBuffer zero give 50 s.
          result -= this.AdjustedBuffer == TimeSpan.Zero ? this.Buffer : this.AdjustedBuffer;
        }

        return result;
      }
    }

    public TimeSpan EndTime
    {
      get
      {
        var result = this.StartTime;
        // An inactive schedule has zero length, so its EndTime equals its StartTime.
        if (this.IsActive)
        {
          result += this.Duration;
        }

        return result;
      }
    }

    public ISourceDefinition Definition { get; set; }

    public ISourceInstance Instance { get; set; }

    public virtual bool IsActive
    {
      get
      {
        return true;
      }
    }

    public bool CanBuffer { get; set; }

    public void SetOperations(Func<IDisplayRegion, ISourceSchedule, Task> startOperationAction, Func<IDisplayRegion, ISourceSchedule, Task> bufferOperationAction)
    {
      // Only the first non-null action is kept; later calls cannot replace a stored one.
      if (this.startOperationAction == null)
      {
        this.startOperationAction = startOperationAction;
      }

      if (this.bufferOperationAction == null)
      {
        this.bufferOperationAction = bufferOperationAction;
      }
    }

    public async Task StartOperationAsync(IDisplayRegion region)
    {
      // SetOperations must have supplied an action first, because invoking a null delegate throws.
      await this.startOperationAction.Invoke(region, this);
    }

    public async Task BufferOperationAsync(IDisplayRegion region)
    {
      await this.bufferOperationAction.Invoke(region, this);
    }

    public virtual void CheckIsActive()
    {
    }

    public virtual void ResetIsActive()
    {
    }
  }
}
