/*
 * Keeps an energy value from 0 to 100 and runs a timed activation: Activate takes effect only when
 * energy is full, then Update raises OnEnergyStarted, counts down ChargeTime seconds and at expiry
 * swaps in the buffered energy and raises OnEnergyStopped. While an activation runs, AddEnergy
 * fills the buffer instead of the current value. Instance returns the most recently awakened
 * meter, creating one on a new GameObject if none exists.
 */
using System;
using UnityEngine;

public class EnergyMeter : MonoBehaviour
{
	const int minimum = 0;
	const int maximum = 100;

	public event EventHandler OnEnergyStarted;
	public event EventHandler OnEnergyStopped;
	public event EventHandler OnEnergyFull;

	public int Current
	{
		get
		{
			return _current;
		}
	}

	int Buffer
	{
		get
		{
			return _buffer;
		}

		set
		{
			if (_buffer > maximum) _buffer = maximum;
			else if (_buffer < minimum) _buffer = minimum;
		}
	}

	int _buffer;
	bool _isBuffering;
	float _chargeTime;
	float totalTime;
	bool _isActivated;
	bool _isStarted;
	int _current;

	public float ChargeTime
	{
		get
		{
			return _chargeTime;
		}

		set
		{
			_chargeTime = value;
			// Setting ChargeTime also restarts the countdown at the new length.
			totalTime = _chargeTime;
		}
	}

	public bool IsEnergyFull
	{
		get
		{
			return Current == maximum;
		}
	}

	static EnergyMeter _instance = null;

	public static EnergyMeter Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = new GameObject("EnergyMeter");
				obj.AddComponent<EnergyMeter>();
				_instance = obj.GetComponent<EnergyMeter>();
			}

			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		// Activations last 5 seconds unless ChargeTime is set again later.
		ChargeTime = 5.0f;

		Debug.Log("Time point: " + totalTime);
	}

	public void Activate()
	{
		if (!_isActivated)
		{
			if (Current == maximum)
			{
				_isActivated = true;
			}
		}
	}

	public void AddEnergy(int energy)
	{
		if (!_isBuffering)
		{
			// Reaching or passing 100 clamps and raises OnEnergyFull, e.g. 90 plus 20 gives 100
			// with the event, while 90 plus 5 gives 95 with none.
			if (energy + _current >= maximum)
			{
				_current = maximum;

				if (OnEnergyFull != null)
					OnEnergyFull(this, null);
			}
			else
			{
				_current += energy;
			}
		}
		else
		{
			// Buffered energy is capped at 100 as well, e.g. a buffer of 95 plus 10 gives 100.
			if (_buffer + energy > maximum)
			{
				_buffer = maximum;
			}
			else
			{
				_buffer += energy;
			}
		}

		Debug.Log("Energy: " + _current + " Buffer: " + _buffer);
	}

	void RemoveEnergy(int energy)
	{
		// Clamps at 0 instead of going negative, e.g. 10 minus 30 gives 0.
		if (_current - energy <= 0)
		{
			_current = 0;
		}
		else
		{
			_current -= energy;
		}

		Debug.Log("Energy: " + _current);
	}

	public void Update()
	{
		// Latching _isStarted makes the start event and the switch to buffering happen once per
		// activation.
		if (_isActivated && !_isStarted)
		{
			_isStarted = true;
			_isBuffering = true;

			if (OnEnergyStarted != null)
			{
				OnEnergyStarted(this, null);
				Debug.Log("Energy started!");
			}
		}

		if (_isActivated)
		{
			totalTime -= Time.deltaTime;
		}

		// At expiry the buffer replaces the current energy and is cleared, and the countdown is
		// restored so the next activation runs for ChargeTime again.
		if (totalTime <= 0 && _isStarted)
		{
			_current = _buffer;
			_buffer = minimum;
			totalTime = _chargeTime;

			_isBuffering = false;
			_isActivated = false;
			_isStarted = false;

			if (OnEnergyStopped != null)
			{
				OnEnergyStopped(this, null);
				Debug.Log("Energy stopped!");
			}
		}
	}

}
