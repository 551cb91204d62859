/*
 * Sizes, speeds up and times the particle systems under this object, then hands the object to the
 * effect manager singleton's DestroyEffect once the effect is over. Create gathers every child
 * ParticleSystem and multiplies each one's start size and simulation speed. It also notes whether
 * any of them loops and stores a per-system time limit, which Update counts down. Update runs one
 * of three paths: a plain countdown when there are no particle systems, a timed shutdown of
 * looping systems after SetDestroyLoop, or destruction once all limits run out.
 */
using UnityEngine;

public class fcEffectObject : MonoBehaviour {
    private bool _bDestroyLoop;
    private float _fUpdateLife;
    private float _fLifeTime;

    private ParticleSystem[] _arrayPS;

    /// <summary>
    /// Seconds left for each entry of _arrayPS, in the same order; Create fills it and Update
    /// counts it down.
    /// </summary>
    private float[] _limit_times;

    private GameObject _go_effect = null;

    public GameObject p_go_effect
    {
        get { return _go_effect; }
    }

    private float _scale = 1f;

    public float p_scale
    {
        get { return _scale; }
    }

    /// <summary>
    /// True when at least one child system loops, so the effect will not end on its own.
    /// </summary>
    private bool _is_loop_effect = false;
    public bool p_is_loop_effect
    {
        get { return _is_loop_effect; }
    }

    public void Create(GameObject go_effect, float scale, float speed)
    {
        _go_effect = go_effect;

        _scale = scale;

        ParticleSystem[] PS = gameObject.GetComponentsInChildren<ParticleSystem>();

        // With no child systems, _arrayPS stays null and Update falls back to the _fLifeTime
        // countdown.
        if (PS.Length == 0)
            return;

        _arrayPS = PS;

        _limit_times = new float[_arrayPS.Length];

        for (int i = 0; i < _arrayPS.Length; ++i)
        {
            ParticleSystem particle = _arrayPS[i];

            if (particle.loop)
                _is_loop_effect = true;

            particle.startSize *= _scale;
            // Worst-case running time, e.g. duration 2 + delay 0.5 + lifetime 1 gives 3.5 seconds.
            _limit_times[i] = particle.duration + particle.startDelay + particle.startLifetime;
            var module = particle.main;
            module.simulationSpeed *= speed;
        }
    }

    void Update()
    {
        // Unless SetDestroyLoop has run, _fLifeTime is still 0, so this path destroys the effect
        // on its first frame.
        if (null == _arrayPS || null == _arrayPS[0])
        {
            _fUpdateLife += Time.deltaTime;

            if (_fLifeTime <= _fUpdateLife)
                fcSingleton<fcEffectManager>.Instance.DestroyEffect(this);
            return;
        }

        if (false == _arrayPS[0].IsAlive())
        {
            fcSingleton<fcEffectManager>.Instance.DestroyEffect(this);
        }

        // SetDestroyLoop stops looping systems once the timer expires instead of destroying the
        // effect outright, so their particles can fade out. Systems whose particles live longer
        // than 5 seconds lose their GameObject right away.
        if (_bDestroyLoop)
        {
            _fUpdateLife += Time.deltaTime;

            if (_fLifeTime <= _fUpdateLife)
            {
                foreach (ParticleSystem Particle in _arrayPS)
                {
                    if (Particle.loop)
                    {
                        Particle.loop = false;

                        if (5f < Particle.startLifetime)
                            Destroy(Particle.gameObject);
                    }
                }

                _bDestroyLoop = false;
            }
        }
        else
        {
            // Only the first system's loop flag decides whether the countdown runs, but every
            // entry must reach zero before the effect is destroyed.
            if (false == _arrayPS[0].loop)
            {
                bool is_destroy = true;

                for (int i = 0; i < _limit_times.Length; ++i)
                {
                    _limit_times[i] -= Time.deltaTime;

                    if (0f < _limit_times[i])
                        is_destroy = false;
                }

                if (is_destroy)
                    fcSingleton<fcEffectManager>.Instance.DestroyEffect(this);
            }
        }
    }

    public void SetParticleSystem(ParticleSystem[] arrayPS)
    {
        _arrayPS = arrayPS;
    }

    public void SetDestroyLoop(float fLifeTime)
    {
        _bDestroyLoop = true;
        _fUpdateLife = 0.0f;
        _fLifeTime = fLifeTime;
    }
}
