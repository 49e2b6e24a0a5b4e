using UnityEngine;

namespace RennoVex
{
	public class DoubleExponential
	{	
		/// <summary>
		/// Runs the filter by a sample.
		/// </summary>
		/// <param name="value">The input value.</param>
		/// <returns>The filtered output value.</returns>
		public float putSample(float value)
		{
            // Treats each sample as a one-second step, so the slowness values apply unchanged.
            return putSample(value,1.0f);
		}

        /// <summary>
        /// Slowness is defined per second and raised to the step length: 0.9 over 0.5 s becomes
        /// about 0.949. timeStepSeconds must be nonzero.
        /// </summary>
        public float putSample(float newInput, float timeStepSeconds)
        {
            float dxSlowness = this.dxSlowness;
            float xSlowness = this.xSlowness;
            if(timeStepSeconds!=1.0f)
            {
                dxSlowness = Mathf.Pow(dxSlowness,timeStepSeconds);
                xSlowness = Mathf.Pow(xSlowness,timeStepSeconds);
            }
            float prevX = x;
            // x follows its trend dx over the step, then blends toward the new input. dx then
            // blends toward the observed slope.
            x = xSlowness*(x+dx*timeStepSeconds) + (1-xSlowness)*newInput;
            dx = dxSlowness*dx + (1-dxSlowness)*(x-prevX)/timeStepSeconds;
            return x;
		}

		/// <summary>
		/// Gets the filter's output value.
		/// </summary>
		public float output { get { return x; } }

		//set filter to a certain state
		/// <param name="initialValue">The value to reset with.</param>
		public void reset(float initialValue)
		{
			// The trend dx is cleared too, so the filter starts at rest.
			x = initialValue;
			dx = 0;
		}

		float x;
        float dx;
		float oldInput;
        float xSlowness;
        float dxSlowness;

		public DoubleExponential(float initialValue, float xSlowness, float dxSlowness)
		{
			x = initialValue;
            this.xSlowness = xSlowness;
            this.dxSlowness = dxSlowness;
            dx = 0;
		}

	}
}
