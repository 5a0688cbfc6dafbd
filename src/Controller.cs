using UnityEngine;
using DG.Tweening;
using UnityEngine.Audio;

/// <summary>
/// Controla o fluxo de cada turno de cada jogador
/// </summary>
public class Controller : MonoBehaviour
{
    private const int MaxTurns = 10;
    private const float MaxRecordTime = 10f;
    private const string DeviceName = "Internal Microphone";
    private const int SoundHz = 44100;

    public AudioClip pinkNoise;
    public AudioSource pinkNoiseSource;

    /// <summary>
    /// Guarda as instâncias dos objetos que tocam os ruídos gravados na ordem em que forem escutados
    /// </summary>
    private AudioSource[] audioSources = new AudioSource[MaxTurns];

    /// <summary>
    /// Guarda os áudios gravados na ordem em que forem gravados
    /// </summary>
    private AudioClip[] recordedClips = new AudioClip[MaxTurns];
    /// <summary>
    /// Guarda a duração do áudio na ordem em que forem gravados
    /// </summary>
    private float[] timeRecorded = new float[MaxTurns];

    public int turn = 0;
    public int playerCount;

    private float timeStartedRecording;

    private void Start()
    {
        for (int i = 0; i < MaxTurns; i++)
        {
            audioSources[i] = new GameObject("AudioSource").AddComponent<AudioSource>();
        }

        RestartGame();
    }

    /// <summary>
    /// Incrementa o turno e retorna Falso caso tenha ocorrido a última jogada
    /// </summary>
    /// <returns></returns>
    public bool NextTurn()
    {
        turn++;
        print("turn: " + turn + "// playerCount: " + playerCount);

        // Returns false when turn reaches playerCount - 1, so the last player never gets a turn
        // index of playerCount.
        return turn != playerCount - 1;
    }

    /// <summary>
    /// Começa a gravar o áudio do usuário
    /// </summary>
    public void Record()
    {
        print("recording");
        // Recording is capped at the clip length of 10 seconds; the index must stay below MaxTurns
        // or the array write throws.
        recordedClips[turn] = Microphone.Start(DeviceName, false, Mathf.FloorToInt(MaxRecordTime), SoundHz);
        timeStartedRecording = Time.timeSinceLevelLoad;
    }

    /// <summary>
    /// Para de gravar o áudio do usuário
    /// </summary>
    public void StopRecording()
    {
        // Elapsed time is stored so playback can cut the clip where speaking stopped rather than
        // at the full buffer length.
        timeRecorded[turn] = Time.timeSinceLevelLoad - timeStartedRecording;
        if (Microphone.IsRecording(DeviceName)) Microphone.End(DeviceName);
    }

    ///
    /// Funções de efeitos sonoros de cada gravação
    ///
    private void EffectPitch(AudioSource source)
    {
        source.pitch = 1.5f;
        source.volume = 1;
    }
    private void EffectCut(AudioSource source)
    {
        source.volume = 4;
        source.pitch = 1;
    }
    /// <summary>
    /// Toca o ruído final
    /// </summary>
    /// <param name="endTime">Momento que deve terminar o ruído</param>
    private void EffectNoise(float endTime)
    {
        pinkNoiseSource.volume = 0.24f;
        pinkNoiseSource.Play();
        pinkNoiseSource.SetScheduledEndTime(endTime);
    }

    private void AddEffectToAudioSource(AudioSource audioSource)
    {
    }

    public void RestartGame()
    {
        turn = 0;
    }

    /// <summary>
    /// Começa a tocar continuamente a partir da primeira gravação até a presente
    /// </summary>
    public void Listen()
    {
        print("listen turns: " + turn);

        float longestTime = 0;

        // With turn at zero nothing plays and the noise ends at time zero.
        for (int i = 0; i < turn; i++)
        {
            var audioSource = audioSources[i];
            audioSource.clip = recordedClips[i];

            // Only the newest recording plays at full volume; older ones share 0.3 split by turn,
            // e.g. three turns gives 0.1 each.
            audioSource.volume = i == turn - 1 ? 1 : 0.3f / turn;
            audioSource.Play();
            // End is scheduled on the DSP clock, so each source stops after its recorded duration
            // from now.
            var playTime = AudioSettings.dspTime + timeRecorded[i];
            audioSource.SetScheduledEndTime(playTime);
            print("playing: " + i);
            // Converting to float loses precision on long-running dspTime; the noise end uses this
            // value.
            longestTime = Mathf.Max((float)playTime, longestTime);
        }

        print("longest time: " + longestTime);

        EffectNoise(longestTime);
    }

    private enum RecordingState
    {
        HasntRecorded,
        Recording,
        Finished,
    };
}
