/*
 * Tracks a wizard's position as an index that starts at zero and moves one step at a time against
 * a state count fixed at construction.
 */
using System;

namespace JalvoVan.Std.Web
{
  [Serializable]
  public class WizardScenario : Scenario
  {
    
    private int currentStateIndex;
    private int stateCount;
    
    public WizardScenario(int stateCount)
    {
      this.stateCount = stateCount;
    }

    public int CurrentStateIndex
    {
      get
      {
        return this.currentStateIndex;
      }
    }

    public virtual int StateCount
    {
      get
      {
        return this.stateCount;
      }
    }
    /// <summary>
    /// With 3 states, true only once the index reaches 3, one past the last zero-based index, which
    /// is also when HasNext turns false.
    /// </summary>
    public bool IsLastState
    {
      get
      {
        if (this.currentStateIndex == this.stateCount)
        {
          return true;
        }
        return false;
      }
    }

    public bool HasNext()
    {
      return (this.currentStateIndex < this.stateCount);
    }

    /// <summary>
    /// Has no lower bound: from 0 the index becomes -1.
    /// </summary>
    public void MoveToPreviosState()
    {
      this.currentStateIndex--;
    }

    public void MoveToNextState()
    {
      this.currentStateIndex++;
    }
  }
}
