using UnityEngine;

/// <summary>
/// The mashing mini-game for fire and wires. Each press of the shown button fills the bar; a full
/// bar puts the fire out where it is, and the fire moves on until FireCount fires are out (WON).
/// Time running out first loses. It fills the HUD that HudScript holds.
/// </summary>
public class ButtonMasherController : MiniGame
{
    /// <summary>
    /// Input button names, one per ButtonDisplay sprite, each shown in its colour.
    /// </summary>
    public string[] ButtonNames;
    public Color[] ButtonColors;
    public float MashStep = 0.25f;
    public float TimeLimit = 10f;
    public int FireCount = 3;
    /// <summary>
    /// The rate and start speed a fire's flame burns at when the fire moves to it.
    /// </summary>
    public float FireEmissionRate = 30f;
    public float FireStartSpeed = 5f;

    private HudScript _hud;
    private ButtonDisplay _buttonDisplay;
    private FireControllerScript _fire;
    private FoamParticles _foam;
    private ExtinguisherSoundScript _extinguisher;
    private EaseLookAtFireController _nozzle;
    private float _timeLeft;
    private int _firesLeft;
    private int _button = -1;

    void Start()
    {
        _minigameState = STATE.PLAYING;
        _hud = GetComponentInChildren<HudScript>();
        _buttonDisplay = GetComponentInChildren<ButtonDisplay>();
        _fire = GetComponentInChildren<FireControllerScript>();
        _foam = GetComponentInChildren<FoamParticles>();
        _extinguisher = GetComponentInChildren<ExtinguisherSoundScript>();
        _nozzle = GetComponentInChildren<EaseLookAtFireController>();
        _hud.YesText.enabled = false;
        _hud.MashBar.value = 0;
        _timeLeft = TimeLimit;
        _firesLeft = FireCount;
    }

    void Update()
    {
        if (_minigameState != STATE.PLAYING)
        {
            return;
        }
        // The first button is shown on the first frame, once ButtonDisplay has started and hidden
        // its image.
        if (_button < 0)
        {
            ShowRandomButton();
        }

        _timeLeft -= Time.deltaTime;
        _hud.CountDownText.text = Mathf.CeilToInt(_timeLeft).ToString();
        if (_timeLeft <= 0)
        {
            _minigameState = STATE.LOST;
            return;
        }

        if (Input.GetButtonDown(ButtonNames[_button]))
        {
            _hud.MashBar.value += MashStep;
            _foam.BoostParticles();
            _extinguisher.PlayExtinguisherAudio();
            if (_hud.MashBar.value >= 1f)
            {
                PutOutFire();
            }
        }
    }

    private void PutOutFire()
    {
        _firesLeft--;
        if (_firesLeft > 0)
        {
            _fire.ActivateOtherSystemAtRandomPositionAndAngle();
            _fire.SetEmissionRate(FireEmissionRate);
            _fire.SetStartSpeed(FireStartSpeed);
            _nozzle.RotateToFireController();
            _hud.MashBar.value = 0;
            ShowRandomButton();
        }
        else
        {
            _hud.YesText.enabled = true;
            _fire.SlowShutDownSystems();
            _buttonDisplay.ShutDown();
            _minigameState = STATE.WON;
        }
    }

    private void ShowRandomButton()
    {
        _button = Random.Range(0, ButtonNames.Length);
        _buttonDisplay.DisplayButton(_button, ButtonColors[_button]);
        _buttonDisplay.ButtonImageEnabled(true);
    }
}
