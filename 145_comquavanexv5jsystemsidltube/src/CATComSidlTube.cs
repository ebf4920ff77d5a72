/*
 * CATComSidlTube passes each Transmit call to an inner _RealTransmitter and throws
 * CATComSidlTubeException with message id CANTCREATETUBE when that transmitter is null.
 * CATComSidlTubeException carries a component, a message id and four 1-based groups of string
 * parameters kept in one flat array. Callers must set each group's count with setNbParam before
 * the first setMessageParam, because that first call sizes the array from the counts as they
 * stand.
 */
using System;

namespace com.quavanex.v5jsystem.sidltube
{
	//---------------------------------------------------------------------
	using System;
	using System.Collections;

	//---------------------------------------------------------------------
	//  CATIComSidlTube
	//---------------------------------------------------------------------
	public interface CATIComSidlTube
	{
		sbyte[] Transmit(sbyte[] question);
	}

    //---------------------------------------------------------------------
    //  CATComSidlTube
    //---------------------------------------------------------------------
    public partial class CATComSidlTube : CATIComSidlTube
	{
		public static CATIComSidlTube CATComSidlCreateTube(java.util.Hashtable iConnectionParameters)
		{
			return new CATComSidlTube(iConnectionParameters);
		}

        public virtual sbyte[] Transmit(sbyte[] question)
        {
            // A null inner transmitter means no tube exists, and is reported as CANTCREATETUBE
            // rather than a null dereference.
            if (_RealTransmitter == null)
            {
                throw new CATComSidlTubeException("CATComSidlTubeException", "CANTCREATETUBE");
            }
            return _RealTransmitter.Transmit(question);
        }

		CATIComSidlTube _RealTransmitter;
	}

	//---------------------------------------------------------------------
	//  CATComSidlTubeException
	//---------------------------------------------------------------------
	public class CATComSidlTubeException : java.lang.Exception
	{
		private String _Component;
		private String _MsgId;
		/// <summary>
		/// Number of parameters in each of the four groups, indexed by group number minus one; all
		/// zero after construction.
		/// </summary>
		private int[] _TabNbParams;
		/// <summary>
		/// Parameters of every group stored back to back, group 1 first; null until the first
		/// setMessageParam.
		/// </summary>
		private String[] _Parameters;

		public CATComSidlTubeException(System.String component, System.String msgId)
		{
			_TabNbParams = new int[4];
			_TabNbParams[0] =_TabNbParams[1]=_TabNbParams[2]=_TabNbParams[3]=0;
			_Component = component;
			_MsgId = msgId;
		}

		public virtual String getComponent()
		{
			return (_Component);
		}

		public virtual String getMsgId()
		{
			return (_MsgId);
		}

		public virtual int getNbParam(System.Int32 typeOfParam)
		{
			// typeOfParam is 1-based and must be 1 to 4.
			if (typeOfParam < 1 || typeOfParam > 4)
				throw new java.lang.ArrayIndexOutOfBoundsException();
			return (_TabNbParams[typeOfParam-1]);
		}

		public virtual String getMessageParam(System.Int32 typeOfParam,System.Int32 numParam)
		{
			if (typeOfParam < 1 || typeOfParam > 4)
				throw new java.lang.ArrayIndexOutOfBoundsException();
			if (numParam > _TabNbParams[typeOfParam-1] || numParam < 1)
				throw new java.lang.ArrayIndexOutOfBoundsException();
			// The flat index is the sum of the earlier groups' counts plus numParam-1; for
			// example, counts {2,3,0,0} with group 2, parameter 1 give 2+0 = index 2.
			int index = 0;
			for (int i=0;i<(typeOfParam-1);i++)
				index += _TabNbParams[i];
			index+=(numParam-1);
			return (_Parameters[index]);
		}

		public virtual void setNbParam(System.Int32 typeOfParam,System.Int32 v)
		{
			if (typeOfParam < 1 || typeOfParam > 4)
				throw new java.lang.ArrayIndexOutOfBoundsException();
			// Counts only affect the array size if they are set before the first setMessageParam,
			// which allocates _Parameters from them.
			_TabNbParams[typeOfParam-1] = v;
		}
	
		public virtual void setMessageParam(System.Int32 typeOfParam, System.Int32 numParam, System.String s)
		{
			// The array is sized lazily from the sum of the four counts; for example, {2,3,0,0}
			// gives 5 slots.
			if (_Parameters == null)
			{
				int parameterCount = 0;
				parameterCount +=_TabNbParams[0];
				parameterCount +=_TabNbParams[1];
				parameterCount +=_TabNbParams[2];
				parameterCount +=_TabNbParams[3];
				_Parameters = new String[parameterCount];
			}

			//Si le paramètre est en dehors du tableau TabNbParams
			if (typeOfParam < 1 || typeOfParam > 4)
				throw new java.lang.ArrayIndexOutOfBoundsException();

			//Si on a pas de paramètre numParam à typeOfParam
			if (numParam < 1)
				throw new java.lang.ArrayIndexOutOfBoundsException();

			//Si le numéro du paramètre dépasse le maximum telque spécifié dans les tableaux
			if (numParam > _TabNbParams[typeOfParam-1])
				throw new java.lang.ArrayIndexOutOfBoundsException();

			// Same offset rule as getMessageParam, so a value set here is read back with the same
			// group and number.
			int index = 0;
			for (int i=0;i<(typeOfParam-1);i++)
				index += _TabNbParams[i];
			index+=(numParam-1);
			_Parameters[index] = s;
		}


	}

	//---------------------------------------------------------------------
}
