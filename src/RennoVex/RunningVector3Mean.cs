/*
 * Holds the last N Vector3 samples in a ring buffer. putSample overwrites the oldest sample and
 * stores the mean of all N in output. reset fills every slot with one value, so the mean equals
 * that value at once.
 */
using UnityEngine;

namespace RennoVex
{
	//simple mean of N vectors
	public class RunningVector3Mean
    {
        private Vector3[] delay;
        private int delayPos;
        private int N;
        public Vector3 output;

        public RunningVector3Mean(int N)
        {
            this.N = N;
            delay = new Vector3[N];
            reset(Vector3.zero);
        }
        public void reset(Vector3 initialValue)
        {
            for(int i=0;i<N;i++)
                delay[i] = initialValue;
            delayPos = 0;
        }
        public Vector3 putSample(Vector3 x)
        {
            // The index moves on before the write, and the sum covers all N slots, so the slot
            // order does not change the result.
            ++delayPos;
            delayPos%=N;
            delay[delayPos] = x;
            Vector3 sum = Vector3.zero;
            for(int i=0;i<N;i++)
            {
                int idx = (delayPos + N - i)%N;
                sum += delay[idx];
            }
            return output = sum/N;
        }
    }

}
