/// <summary>
/// Controls one zombie: on Start it instantiates a random model from createThis as a child, sets
/// clip wrap modes and starts shambling, then each frame turns the root toward the Player-tagged
/// object and moves it forward at a speed chosen by the clip playing. ApplyDamage lowers a damage
/// pool from 100; the first drop below zero marks it dead, counts a kill in Constants, plays
/// falltoFace and destroys the object a second later. Falling below y -15 also counts a kill and
/// destroys it. PlayGameAnimation picks hit reactions, with selected gun 3 handled apart.
/// </summary>
[System.Serializable]
public class ZombieBasicBehavior : UnityEngine.MonoBehaviour
{
    public int zombieState;

    public int newZombieState;

    public float stateChangerCD;

    public float rndNr;

    public UnityEngine.BoxCollider myBoxCollider;

    public UnityEngine.GameObject blood;

    public int HP;

    public int HPCD;

    public float damage;

    public UnityEngine.GameObject Zombie;

    public UnityEngine.GameObject[] createThis;

    public UnityEngine.GameObject playerObject;

    public bool legHit;

    public bool animationPlayedOnShortGun;

    public bool zombieDead;

    public UnityEngine.Vector3 zombiePositionToGenerateAfterHit;

    public bool zombiePositionSet;

    /// <summary>
    /// Defaults: 3 hit points for ZombieHitted and a damage pool of 100 for ApplyDamage.
    /// </summary>
    public ZombieBasicBehavior()
    {
        this.HP = 3;
        this.damage = 100f;
    }

    public virtual void Start()
    {
        this.zombiePositionSet = false;
        this.zombieDead = false;
        this.stateChangerCD = 3f;
        this.zombieState = 2;
        // Ceil gives 0..Length and the decrement yields a valid index for a non-empty array.
        this.rndNr = UnityEngine.Mathf.Ceil(UnityEngine.Random.value * this.createThis.Length);
        if (this.rndNr > 0) this.rndNr--;
        this.Zombie = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.createThis[(int)this.rndNr], this.transform.position, this.transform.rotation);
        // Parenting makes the model follow the root, which is what Update moves and turns.
        this.Zombie.transform.parent = this.transform;
        this.Zombie.animation.CrossFade("shamble", 0.3f);
        this.playerObject = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        this.Zombie.animation["shamble"].wrapMode = UnityEngine.WrapMode.Loop;
        this.Zombie.animation["crawl"].wrapMode = UnityEngine.WrapMode.Loop;
        this.Zombie.animation["hit1"].wrapMode = UnityEngine.WrapMode.Once;
        this.Zombie.animation["fallBack"].wrapMode = UnityEngine.WrapMode.Once;
        this.Zombie.animation["standUp"].wrapMode = UnityEngine.WrapMode.Once;
        this.Zombie.animation["attack1"].wrapMode = UnityEngine.WrapMode.Loop;
        this.Zombie.animation["idle"].wrapMode = UnityEngine.WrapMode.Loop;
    }

    public virtual void Update()
    {
        if (!this.zombiePositionSet)
        {
            // The first frame within 3 units records the stop point.
            if (UnityEngine.Vector3.Distance(this.transform.position, this.playerObject.transform.position) < 3f)
            {
                this.zombiePositionSet = true;
                this.zombiePositionToGenerateAfterHit = this.transform.position;
            }
            UnityEngine.Debug.Log(string.Empty + UnityEngine.Vector3.Distance(this.Zombie.transform.position, this.playerObject.transform.position));
        }
        // Once the stop point is recorded, coming within 2 units snaps the root back to it, so the
        // zombie cannot close in past it.
        if (UnityEngine.Vector3.Distance(this.transform.position, this.playerObject.transform.position) < 2f && this.zombiePositionSet)
        {
            this.transform.position = this.zombiePositionToGenerateAfterHit;
        }
        if (this.playerObject)
        {
            this.transform.LookAt(this.playerObject.transform);
        }
        // Shamble moves 1 unit per second and crawl or attack1 0.5, each only while the model is
        // over 2.8 units from the player; the zero translations change nothing.
        if (this.Zombie.animation.IsPlaying("shamble") && UnityEngine.Vector3.Distance(this.Zombie.transform.position, this.playerObject.transform.position) > 2.8f)
        {
            this.transform.Translate(0, 0, 1 * UnityEngine.Time.deltaTime);
        }
        else
        {
            this.transform.Translate(0, 0, 0 * UnityEngine.Time.deltaTime);
        }
        if (this.Zombie.animation.IsPlaying("crawl") && UnityEngine.Vector3.Distance(this.Zombie.transform.position, this.playerObject.transform.position) > 2.8f)
        {
            this.transform.Translate(0, 0, 0.5f * UnityEngine.Time.deltaTime);
        }
        else
        {
            this.transform.Translate(0, 0, 0 * UnityEngine.Time.deltaTime);
        }
        if (this.Zombie.animation.IsPlaying("attack1") && UnityEngine.Vector3.Distance(this.Zombie.transform.position, this.playerObject.transform.position) > 2.8f)
        {
            this.transform.Translate(0, 0, 0.5f * UnityEngine.Time.deltaTime);
        }
        else
        {
            this.transform.Translate(0, 0, 0 * UnityEngine.Time.deltaTime);
        }
        if (this.Zombie.animation.IsPlaying("idle"))
        {
            this.transform.Translate(0, 0, 0 * UnityEngine.Time.deltaTime);
        }
        // Falling below y -15 counts as a kill and removes the zombie.
        if (this.transform.position.y < -15)
        {
            Constants.ZombieKilledTillNow++;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void SetZombieTransform()
    {
        this.Zombie.animation.Play("attack1");
    }

    public virtual void ZombieHitted()
    {
        UnityEngine.Debug.Log("Message Recieved");
        UnityEngine.Object.Instantiate(this.blood, this.transform.position, this.transform.rotation);
        // On the last hit point the state becomes 7 at once and HP is not lowered further.
        if (this.HP == 1)
        {
            this.zombieState = 7;
            this.stateChangerCD = 0.01f;
        }
        if (this.HP > 1 && this.HPCD <= 0)
        {
            this.stateChangerCD = 0.7f;
            // Ceil of a value in 0..1 times 2 is 1 or 2 except at exactly 0, so the state is
            // usually 8 or 9.
            this.zombieState = (int)(7 + UnityEngine.Mathf.Ceil(UnityEngine.Random.value * 2));
            // (int)0.7f truncates to 0, so HPCD is set to 0 here.
            this.HPCD = (int)0.7f;
            // Starting from 3, two calls bring HP to 1, and the third takes the branch above.
            this.HP--;
        }
    }

    public virtual void ApplyDamage(float damageValue)
    {
        // With gun 3 blood is spawned on every damage call, besides the blood from ZombieHitted.
        if (Constants.selectedGun == 3)
        {
            UnityEngine.Object.Instantiate(this.blood, this.transform.position, this.transform.rotation);
        }
        this.damage -= damageValue;
        // The test is strict and guarded by zombieDead: with 33 per hit the pool goes 100, 67, 34,
        // 1, -32, so the fourth hit kills, and later hits during the 1 second delay do not count
        // again.
        if (this.damage < 0 && !this.zombieDead)
        {
            this.zombieDead = true;
            this.damage = 0;
            Constants.ZombieKilledTillNow++;
            this.Zombie.animation.Play("falltoFace");
            // Clears the shared touch flag on GameOverByZombies as this zombie dies.
            GameOverByZombies.zombieTouchedWithPlayer = false;
            UnityEngine.Object.Destroy(this.gameObject, 1);
        }
        UnityEngine.Debug.Log(string.Empty + damageValue + "-" + this.damage);
    }

    public virtual void PlayGameAnimation(int animationNo)
    {
        // Once gun 3 has played its reaction, every later call does nothing.
        if (this.animationPlayedOnShortGun)
        {
        }
        else if (3 == Constants.selectedGun)
        {
            this.animationPlayedOnShortGun = true;
            this.Zombie.animation.Play("fallBack");
            this.Zombie.animation.PlayQueued("crawl");
        }
        else
        {
            // After a leg hit (animationNo 2) further reactions are ignored; values other than 0,
            // 1 or 2 play nothing.
            if (!this.legHit)
            {
                if (animationNo == 0)
                {
                    this.Zombie.animation.Play("fallBack");
                    this.Zombie.animation.PlayQueued("standUp");
                    this.Zombie.animation.PlayQueued("shamble");
                }
                else if (animationNo == 1)
                {
                    this.Zombie.animation.Play("hit1");
                    this.Zombie.animation.PlayQueued("shamble");
                }
                else if (animationNo == 2)
                {
                    this.Zombie.animation.Play("fallBack");
                    this.Zombie.animation.PlayQueued("crawl");
                    this.legHit = true;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
